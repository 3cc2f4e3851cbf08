/*
 * Identifies the capsule plugged into one connection of a station by sending ZRECO and decoding
 * two bytes of the reply. The constructor only stores the connection index. Traitement then passes
 * reply bytes 2 and 3 to the static ReconnaitCapsule, which is also called by the ZMEMO processing
 * for each 13-byte record. ReconnaitCapsule maps a recognition number and a range byte to a new
 * capsule object, or to null. It then stamps the connection index on a recognized capsule and
 * suffixes each of its input names, and the result is stored in m_CapsuleReconnue.
 */
namespace WOCommandeMultimex
{
    using System;

    using BraveRen;
    using WOCapsules;

    /// <summary>Implémente la commande ZRECO du Multimex;
    /// Cette commande permet d'identifier le capteur connecté</summary>
    public class WOCmdMultimexReco : WOCommandeEtRetour
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZRECO</summary>        
        /// <param name="_station">Station sur laquelle est connectée la capsule</param>
        /// <param name="_indexStation">Numéro de connexion sur la station</param>
        public WOCmdMultimexReco(BraveRenStation _station, byte _indexStation) : base("ZRECO", _station, 8, 0, 0)
        {
            // Starts at null, so the field stays null both before Traitement runs and when the
            // reply matches no capsule.
            this.m_CapsuleReconnue = null;
            // Kept so that ReconnaitCapsule can give the recognized capsule its connection number
            // when the reply arrives.
            this.m_IndexStation = _indexStation;
        }

        #endregion

        #region PROTECTED FONCTIONS :

        /// <summary>Effectue le traitement de la commande</summary>
        protected override void Traitement()
        {
            // Byte 2 of the reply is read as the range and byte 3 as the recognition number. A
            // reply shorter than four bytes raises IndexOutOfRangeException here. A station that
            // is not in binary mode throws inside ReconnaitCapsule.
            this.m_CapsuleReconnue = ReconnaitCapsule((BraveRenStation)this.m_Appareil, this.m_IndexStation, this.m_ByteRetour[2], this.m_ByteRetour[3]);
        }

        /// <summary>Reconnait la capsule branchée</summary>
        /// <param name="_station">Station sur laquelle est connectée la capsule</param>
        /// <param name="_indexStation">Connexion de la caspule sur la station</param>
        /// <param name="_gamme">Gamme de la capsule</param>
        /// <param name="_numeroReconnaissance">Numero de reconnaissance de la capsule</param>
        /// <returns>La capsule reconnue</returns>
        public static BraveRenCapsule ReconnaitCapsule(BraveRenStation _station, byte _indexStation, byte _gamme, byte _numeroReconnaissance)
        {
            // The check runs before any lookup, so a station in ASCII mode gets an exception
            // rather than a null result.
            if (!_station.RenvoieBIN) throw new InvalidOperationException("Le reconnaissance des capteurs se fait en mode binaire");
            // Null is the default outcome; only a matching case replaces it.
            BraveRenCapsule prm_CapsuleReconnue = null;

            // Each case tests the recognition number, and then the range byte either picks between
            // two capsules or rejects the pair. For example, 42 with range 1 gives CO2_5000, while
            // 42 with range 0 or any other value gives Teslametre. 35 with range 0 gives
            // Pression250, but 35 with range 1 breaks and leaves null.
            switch (_numeroReconnaissance)
            {
                // Zero is treated as no capsule present.
                case 0:
                    prm_CapsuleReconnue = null;
                    break;
                case 30:
                    // This recognition number accepts any range byte; cases 96 and 220 behave the
                    // same way.
                    prm_CapsuleReconnue = new WOCapsuleFront(_station,0);
                    break;
                case 35:
                    if (_gamme != 0) break;                    
                    prm_CapsuleReconnue = new WOCapsulePression250(_station,0);
                    break;
                case 42:
                    // The test is "not 1" rather than "equals 0", so range values above 1 also
                    // select the teslameter.
                    if (_gamme != 1) prm_CapsuleReconnue = new WOCapsuleTeslametre(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleCO2_5000(_station,0);
                    break;
                case 48:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsulePression1500(_station,0);
                    break;
                case 54:
                    if (_gamme != 1) break;
                    prm_CapsuleReconnue = new WOCapsuleTemperature130C(_station,0);
                    break;
                case 59:
                    if (_gamme != 0) prm_CapsuleReconnue = new WOCapsuleOpacite(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleVoltmetre100mV(_station,0);
                    break;
                case 70:
                    if (_gamme != 0) prm_CapsuleReconnue = new WOCapsuleHygrometrie(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleVoltmetre2V(_station,0);
                    break;
                case 75:
                    if (_gamme != 1) break;
                    prm_CapsuleReconnue = new WOCapsuleCO2_100000(_station,0);
                    break;
                case 80:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleVoltmetre6V(_station,0);
                    break;
                case 85:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleRadar(_station,0);
                    break;
                case 91:
                    if (_gamme != 0) prm_CapsuleReconnue = new WOCapsuleWattmetre150(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleVolmetreAlt15V(_station,0);
                    break;
                case 96:
                    prm_CapsuleReconnue = new WOCapsuleOxymetreM11B314(_station,0);
                    break;
                case 102:
                    if (_gamme != 1) prm_CapsuleReconnue = new WOCapsuleVoltmetre15V(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleECG(_station,0);
                    break;
                case 111:
                    if (_gamme != 1) prm_CapsuleReconnue = new WOCapsuleAmperemetre20mA(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleEMG(_station,0);
                    break;
                case 121:
                    if (_gamme != 0) prm_CapsuleReconnue = new WOCapsuleAngulaire(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleAmperemetre100mA(_station,0);
                    break;
                case 127:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleCeintureRythmeCardiaque(_station,0);
                    break;
                case 130:
                    if (_gamme != 1) break;
                    prm_CapsuleReconnue = new WOCapsuleTemperature110C(_station,0);
                    break;
                case 134:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleAmperemetreAlt500mA(_station,0);
                    break;
                case 141:
                    if (_gamme != 1) prm_CapsuleReconnue = new WOCapsuleAmperemetre500mA(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleFluxCalorifique(_station,0);
                    break;
                case 146:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleForce(_station,0);
                    break;
                case 152:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsulePH(_station,0);
                    break;
                case 158:
                    if (_gamme != 0) prm_CapsuleReconnue = new WOCapsuleVolmetreRMS10V(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleOxymetre(_station,0);
                    break;
                case 163:
                    if (_gamme != 0) prm_CapsuleReconnue = new WOCapsuleAmperemetreRMS100mA(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleTemperature1250C(_station,0);
                    break;
                case 169:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleTemperature50C(_station,0);
                    break;
                case 178:
                    if (_gamme != 1) break;
                    prm_CapsuleReconnue = new WOCapsuleVolumeSonore(_station, 0);
                    break;
                case 179:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleTemperature100C(_station, 0);
                    break;
                case 188:
                    // Unlike the two-way cases, only ranges 0 and 1 produce a capsule here; any
                    // other range leaves null.
                    if (_gamme == 0) prm_CapsuleReconnue = new WOCapsuleMicroSon(_station, 0);
                    else if (_gamme == 1) prm_CapsuleReconnue = new WOCapsuleRotation(_station, 0);
                    break;
                case 196:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleLuxmetre(_station,0);
                    break;
                case 201:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleAmperemetre5A(_station,0);
                    break;
                case 206:
                    // Range 0 selects pressure, and every other range value selects ethanol.
                    if (_gamme == 0) prm_CapsuleReconnue = new WOCapsulePression(_station,0);
                    else prm_CapsuleReconnue = new WOCapsuleEthanol(_station,0);
                    break;
                case 213:
                    // The test is on range 1 first, so range 0 and any value above 1 give the 15
                    // hPa pressure capsule.
                    if (_gamme == 1) prm_CapsuleReconnue = new WOCapsuleEthanol1000ppm(_station,0);
                    else prm_CapsuleReconnue = new WOCapsulePression15hPA(_station,0);
                    break;
                case 220:
                    prm_CapsuleReconnue = new WOCapsuleFourchetteDouble(_station,0);
                    break;
                case 229:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleRythmeCardiaque(_station,0);
                    break;
                case 239:
                    if (_gamme != 0) break;
                    prm_CapsuleReconnue = new WOCapsuleConductimetrie(_station,0);
                    break;
                // Cases 234 and 244 are matched explicitly but, like default, produce no capsule.
                case 234:
                    break;
                case 244:
                    break;
                // Any recognition number not listed ends as null.
                default:
                    prm_CapsuleReconnue = null;
                    break;
            }
            // Post-processing applies only to a recognized capsule, so a null result is returned
            // unchanged.
            if (prm_CapsuleReconnue != null)
            {
                // Every capsule is constructed with 0 as its second argument, and the real
                // connection index is assigned here afterwards.
                prm_CapsuleReconnue.NumeroConnexion = _indexStation;
                // The loop walks every input of the capsule, from index 0 to Entrees.Length - 1.
                for (int prm_i = 0; prm_i < prm_CapsuleReconnue.Entrees.Length; prm_i++)
                {
                    WOEntreeCapteur prm_Entree = prm_CapsuleReconnue.Entrees[prm_i];
                    // The suffix makes input names distinct per connection. For example, an input
                    // named "T" becomes "T_" followed by the capsule's NomConnexion. Each call
                    // builds a fresh capsule, so names are suffixed once per object rather than
                    // piling up across calls.
                    prm_Entree.NomEntree = prm_Entree.NomEntree + "_" + prm_CapsuleReconnue.NomConnexion;
                }
            }
            // The method returns null for recognition number 0, for 234, 244 and unlisted numbers,
            // and for a known number with a rejected range. Callers such as ZMEMO treat that null
            // as corrupted data.
            return prm_CapsuleReconnue;
        }
        #endregion

        #region PUBLIC FIELDS
        /// <summary>Capsule reconnue individuellement par la commande ZRECO</summary>
        public BraveRenCapteurStation m_CapsuleReconnue;
        #endregion

        #region PRIVATE FIELDS :

        /// <summary>Index de la connexion sur la station</summary>
        private byte m_IndexStation;
        #endregion
    }
}
