/*
 * Asks the station which capsules sit on its four inputs and builds the matching capsule objects.
 * The constructor sends the one-byte frame 0x72 and sizes the result dictionary from the
 * Station_nombrecapteur setting. Once the reply arrives, Traitement requires binary mode and
 * copies reply bytes 8 to 15 into an eight-slot table: bytes 8 to 11 hold a number per input and
 * bytes 12 to 15 a type code per input. For each input 0 to 3 it then picks a capsule class from
 * the type code and that number, filling m_CapsulesReconnues.
 */
using System;
using System.Collections.Generic;
using BraveRen;
using WOCapsules;


namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2Reco : WOCommandeEtRetour
    {
        public WOCmdBrarenia2Reco(BraveRenStation _station)
            : base(new byte[] { 0x72 }, _station, 32, 0, 0)
        {
            // t_Nb is only a capacity hint, and the dictionary grows past it as needed.
            int t_Nb = 0;
            _station.ConfigurationAppareil.GetValeur("Station_nombrecapteur", ref t_Nb);
            m_CapsulesReconnues = new Dictionary<byte, BraveRenCapteurStation>(t_Nb);
        }

        /// <summary>
        /// Keys are input indexes 0 to 3, and a null value means no usable capsule. An input whose
        /// code and number match no branch gets no key at all, so indexing that key throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<byte, BraveRenCapteurStation> m_CapsulesReconnues;

        #region CommandeBase
        protected override void Traitement()
        {
            int[] t_IndCapteur = new int[8];
            byte t_Ind = 0;

            // The device is taken to be a BraveRenStation; the as-cast gives null for any other
            // type.
            BraveRen.BraveRenStation t_Station = (m_Appareil as BraveRen.BraveRenStation);
            // Outside binary mode, Traitement throws InvalidOperationException before touching the
            // dictionary.
            if (t_Station.RenvoieBIN)
            {

                // Reply bytes 8 to 15 land in slots 0 to 7, e.g. byte 12 becomes slot 4, the type
                // code of input 0.
                for (t_Ind = 0; t_Ind < 8; t_Ind++)
                    t_IndCapteur[t_Ind] = (int )m_ByteRetour[t_Ind + 8];
            }
            else
                throw new InvalidOperationException("Le reconnaissance des capteurs se fait en mode binaire");



            // Entries are added with Dictionary.Add, so each instance fills the dictionary once; a
            // second pass throws ArgumentException on the repeated keys.
            for (t_Ind = 0; t_Ind < 4; t_Ind++)
            {
                byte t_Entree = Convert.ToByte(t_Ind);
                // Slot t_Ind holds the input's number and slot t_Ind + 4 its type code. The number
                // decides between capsules that share one code.
                int t_Numero = t_IndCapteur[t_Ind];
                int  t_CapsuleType = t_IndCapteur[t_Ind + 4];
                switch (t_CapsuleType)
                {
                    // Code 0 records the input as present but empty, with a null value.
                    case 0:
                        m_CapsulesReconnues.Add(t_Entree, null);
                        break;
                    case 30:
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsuleFront(t_Station, t_Entree));
                        break;
                    case 35:
                        // Codes guarded by a break on a non-matching number (35, 48, 75, 80, 85,
                        // 96, 127, 169, 179, 196, 201, 229, 239) accept exactly one number. Any
                        // other number leaves the input with no key, unlike the default case,
                        // which stores null.
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsulePression250(t_Station, t_Entree));
                        break;
                    // Either-or codes such as 42 give one capsule for the tested number and the
                    // other for any other number, including values above 1.
                    case 42:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleCO2_5000(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleTeslametre(t_Station, t_Entree));                   
                        break;
                    case 48:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsulePression1500(t_Station, t_Entree));
                        break;
                    // Single-match codes written as an if without an else (54, 130, 134, 146, 152,
                    // 178) also add nothing when the number differs.
                    case 54:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleTemperature130C(t_Station, t_Entree));
                        break;
                    case 59:
                        if (t_Numero==0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleVoltmetre100mV(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleOpacite(t_Station, t_Entree));
                        break;
                    case 70:
                        // Code 70 gives WOCapsuleVoltmetre2V on number 0 and WOCapsuleHygrometrie
                        // otherwise. Codes 59, 91, 102, 111, 121, 141, 163, 206 and 213 follow the
                        // same either-or pattern, the tested number being 0 or 1 depending on the
                        // code.
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleVoltmetre2V(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleHygrometrie(t_Station, t_Entree));
                        break;
                    case 75:
                        if (t_Numero != 1) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleCO2_100000(t_Station, t_Entree));
                        break;
                    case 80:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleVoltmetre6V(t_Station, t_Entree));
                        break;
                    case 85:
                        if (t_Numero != 0) break;
                        // The radar capsule is constructed before the input check. On inputs 1 to
                        // 3, the station's OnCapteurMalBranche is raised and null is stored
                        // instead.
                        WOCapsuleRadar t_Radar=new WOCapsules.WOCapsuleRadar(t_Station, t_Entree);
                        if (t_Entree != 0)
                        {
                            t_Station.OnCapteurMalBranche("La capsule RADAR doit être sur la première entrée");
                            m_CapsulesReconnues.Add(t_Entree, null);
                        }
                        else 
                            m_CapsulesReconnues.Add(t_Entree, t_Radar);
                        break;
                    case 91:
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleVolmetreAlt15V(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleWattmetre150(t_Station, t_Entree));
                        break;
                    case 96:
                        if (t_Numero != 1) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleOxymetreM11B314(t_Station, t_Entree));
                        break;
                    case 102:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleECG(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleVoltmetre15V(t_Station, t_Entree));
                        break;
                    case 111:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleEMG(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleAmperemetre20mA(t_Station, t_Entree));
                        break;
                    case 121:
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleAmperemetre100mA(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleAngulaire(t_Station, t_Entree));
                        break;
                    case 127:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleCeintureRythmeCardiaque(t_Station, t_Entree));
                        break;
                    case 130:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleTemperature110C(t_Station, t_Entree));
                        break;
                    case 134:
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleAmperemetreAlt500mA(t_Station, t_Entree));
                        break;
                    case 141:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleFluxCalorifique(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleAmperemetre500mA(t_Station, t_Entree));
                        break;
                    case 146:
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleForce(t_Station, t_Entree));
                        break;
                    case 152:
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsulePH(t_Station, t_Entree));
                        break;
                    // Here the test is reversed: any non-zero number gives WOCapsuleOxymetre, and
                    // 0 gives WOCapsuleVolmetreRMS10V.
                    case 158:
                        if (t_Numero != 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleOxymetre(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleVolmetreRMS10V(t_Station, t_Entree));
                        break;
                    case 163:
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleTemperature1250C(t_Station, t_Entree));
                        else 
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleAmperemetreRMS100mA(t_Station, t_Entree));
                        break;
                    case 169:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleTemperature50C(t_Station, t_Entree));
                        break;
                    case 178:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleVolumeSonore(t_Station, t_Entree));
                        break;
                    case 179:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleTemperature100C(t_Station, t_Entree));
                        break;
                    case 188:
                        // Code 188 covers numbers 0 and 1 only; any other number leaves the input
                        // without a key.
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleMicroSon(t_Station, t_Entree));
                        else if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleRotation(t_Station, t_Entree));
                        break;
                    case 196:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleLuxmetre(t_Station, t_Entree));
                        break;
                    case 201:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleAmperemetre5A(t_Station, t_Entree));
                        break;
                    case 206:
                        if (t_Numero == 0)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsulePression(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleEthanol(t_Station, t_Entree));
                        break;
                    case 213:
                        if (t_Numero == 1)
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleEthanol1000ppm(t_Station, t_Entree));
                        else
                            m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsulePression15hPA(t_Station, t_Entree));
                        break;
                    case 220:
                        // Code 220 ignores the number and always adds WOCapsuleFourchetteDouble.
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleFourchetteDouble(t_Station, t_Entree));
                        break;
                    case 229:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleRythmeCardiaque(t_Station, t_Entree));
                        break;
                    case 239:
                        if (t_Numero != 0) break;
                        m_CapsulesReconnues.Add(t_Entree, new WOCapsules.WOCapsuleConductimetrie(t_Station, t_Entree));
                        break;
                    default:
                        // Unlisted codes store null under the input's index.
                        m_CapsulesReconnues.Add(Convert.ToByte(t_Entree), null);
                        break;
                }
            }
        }
        #endregion
    }
}
