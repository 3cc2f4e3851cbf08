/*
 * Probes the four sensor inputs of a station with ZRECO. It builds a map from input number to a
 * capsule object chosen by the type code and parameter the station reports. The constructor sizes
 * the map from the station configuration. Traitement decodes the binary reply held in m_ByteRetour
 * and adds at most one entry per input. Empty inputs, unknown codes and a misplaced radar are
 * stored with a null value.
 */
using System;
using System.Collections.Generic;
using BraveRen;
using WOCapsules;

namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaReco : WOCommandeEtRetour
    {
        #region Variables propres

        /// <summary>
        /// Dictionnaire contenant comme clé le numéro d'entrée sur laquelle le capteur est branché et 
        /// comme valeur l'objet capteur
        /// </summary>
        public Dictionary<byte, BraveRenCapteurStation> m_CapsulesReconnues;

        #endregion

        /// <summary>
        /// Sonde toutes les entrées de la station
        /// </summary>
        /// <param name="_station">Station concernée</param>
        public WOCmdBrareniaReco(BraveRenStation _station)
            : base("ZRECO", _station, 32, 0, 0)
        {
            // Starts at 0, so if GetValeur leaves it unchanged the dictionary simply gets a
            // default capacity. The value only sizes the dictionary and does not decide which keys
            // are added.
            int NombreCapteurs = 0;
            _station.ConfigurationAppareil.GetValeur("Station_nombrecapteur", ref NombreCapteurs);
            // Keys are 0 to 3. A key may map to null. It may also be missing when a known code
            // arrives with a parameter its case does not accept, in which case an indexer lookup
            // on the public field throws KeyNotFoundException.
            this.m_CapsulesReconnues = new Dictionary<byte, BraveRenCapteurStation>(NombreCapteurs);
        }

        /// <summary>
        /// Reply layout read here: bytes 8 to 11 hold one parameter per input, and bytes 12 to 15
        /// hold one type code per input. Bytes before 8 are not read.
        /// </summary>
        protected override void Traitement()
        {
            int[] _TypesCpte = new int[8];
            byte i=  0;

            BraveRenStation station = (BraveRenStation)this.m_Appareil;

            // ASCII replies are refused with InvalidOperationException, so RenvoieBIN must be true
            // on the station for recognition to work.
            if (station.RenvoieBIN)
            {
                for (i = 0; i < 8; i++)
                {
                    // The reply needs at least 16 bytes, or this indexing throws
                    // IndexOutOfRangeException.
                    _TypesCpte[i] = m_ByteRetour[i + 8];
                }
            }
            else
            {
                throw new InvalidOperationException("Le reconnaissance des capteurs se fait en mode binaire");
            }




            // Only four inputs are decoded. Dictionary.Add throws ArgumentException on an existing
            // key, so Traitement can fill the map only once per instance.
            for (i = 0; i < 4; i++)
            {
                byte Numero = Convert.ToByte(i);
                // The parameter picks between capsules that share a type code. For example, code
                // 42 with parameter 1 gives CO2_5000.
                int Parametre = _TypesCpte[i];
                WOCapsuleRadar _radar;

                // The type code of input i sits four slots after its parameter in _TypesCpte.
                switch (_TypesCpte[i + 4])
                {
                    case 0: // aucune capsule
                        // Code 0 still adds a key, with a null value, so the input is listed as
                        // empty rather than absent.
                        m_CapsulesReconnues.Add(Numero, null);
                        break;
                    // Codes 30 and 220 ignore the parameter and always create their capsule.
                    case 30:
                        // Each capsule receives the station and its input number, which ties the
                        // object to that one input.
                        m_CapsulesReconnues.Add(Numero, new WOCapsuleFront(station, Numero));
                        break;

                    case 35:
                        // Single-capsule codes add nothing when the parameter differs. Code 35
                        // with parameter 1 leaves that input without any key.
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsulePression250(station, Numero));
                        break;
                    case 42:
                        // Two-way cases test one value and send every other parameter to the else
                        // branch. Code 42 with parameter 7 still yields a Teslametre.
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleCO2_5000(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleTeslametre(station, Numero));
                        break;
                    case 48:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsulePression1500(station, Numero));
                        break;
                    case 54:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleTemperature130C(station, Numero));
                        break;
                    case 59:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleVoltmetre100mV(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleOpacite(station, Numero));
                        break;
                    case 70:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleVoltmetre2V(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleHygrometrie(station, Numero));
                        break;
                    case 75:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleCO2_100000(station, Numero));
                        break;
                    case 80:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleVoltmetre6V(station, Numero));
                        break;
                    case 85:
                        if (Parametre == 0)
                        {     // Radar
                            // The radar object is created before the position check and is
                            // discarded if the input is not 0.
                            _radar = new WOCapsuleRadar(station, Numero);
                            if (Numero != 0)
                            {   // la capsule radar doit etre sur la première entrée
                                // On inputs 1 to 3 the station is notified and the input is
                                // recorded as null. The loop then continues with the remaining
                                // inputs.
                                station.OnCapteurMalBranche("La capsule RADAR doit être sur la première entrée");
                                m_CapsulesReconnues.Add(Numero, null);
                            }
                            else
                            {
                                m_CapsulesReconnues.Add(Numero, _radar);
                            }
                        }
                        break;
                    case 91:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleVolmetreAlt15V(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleWattmetre150(station, Numero));
                        break;
                    case 96:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleOxymetreM11B314(station, Numero));
                        break;
                    case 102:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleECG(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleVoltmetre15V(station, Numero));
                        break;
                    case 111:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleEMG(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleAmperemetre20mA(station, Numero));
                        break;
                    case 121:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleAmperemetre100mA(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleAngulaire(station, Numero));
                        break;
                    case 127:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleCeintureRythmeCardiaque(station, Numero));
                        break;
                    case 130:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleTemperature110C(station, Numero));
                        break;
                    case 134:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleAmperemetreAlt500mA(station, Numero));
                        break;
                    case 141:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleFluxCalorifique(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleAmperemetre500mA(station, Numero));
                        break;
                    case 146:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleForce(station, Numero));
                        break;
                    case 152:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsulePH(station, Numero));
                        break;
                    case 158:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleOxymetre(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleVolmetreRMS10V(station, Numero));
                        break;
                    case 163:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleTemperature1250C(station, Numero));
                        else
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleAmperemetreRMS100mA(station, Numero));
                        break;
                    case 169:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleTemperature50C(station, Numero));
                        break;
                    case 178:
                        if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleVolumeSonore(station, Numero));
                        break;
                    case 179:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleTemperature100C(station, Numero));
                        break;
                    case 188:
                        // Code 188 is the only case with two explicit tests: parameter 0 gives
                        // MicroSon, 1 gives Rotation, and any other value adds no key.
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleMicroSon(station, Numero));
                        else if (Parametre == 1)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleRotation(station, Numero));
                        break;
                    case 196:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleLuxmetre(station, Numero));
                        break;
                    case 201:
                        if (Parametre == 0)
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleAmperemetre5A(station, Numero));
                        break;
                    // Code 206 gives pressure for parameter 0 and ethanol for every other value.
                    case 206:
                        // Pression ou alcool
                        if (Parametre == 0)
                        {
                            m_CapsulesReconnues.Add(Numero, new WOCapsulePression(station, Numero));
                        }
                        else
                        {
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleEthanol(station, Numero));
                        }
                        break;
                    // Code 213 tests parameter 1 first, so its fallback for every other value is
                    // the 15 hPa pressure capsule.
                    case 213:
                        // Alcool 1000ppm ou pression 15 hPa
                        if (Parametre == 1)
                        {
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleEthanol1000ppm(station, Numero));
                        }
                        else
                        {
                            m_CapsulesReconnues.Add(Numero, new WOCapsulePression15hPA(station, Numero));
                        }
                        break;
                    case 220:
                        m_CapsulesReconnues.Add(Numero, new WOCapsuleFourchetteDouble(station, Numero));
                        break;
                    // Codes 229 and 239 create a capsule only for parameter 0 and otherwise add no
                    // key.
                    case 229:
                        // capsule RythmeCardiaque
                        if (Parametre == 0)
                        {
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleRythmeCardiaque(station, Numero));
                        }
                        break;
                    case 239:
                        if (Parametre == 0)
                        {
                            m_CapsulesReconnues.Add(Numero, new WOCapsuleConductimetrie(station, Numero));
                        }
                        break;
                    default:                                                            //Capsule inconnue
                        // Unlisted codes add a null entry, like code 0. A known code with a
                        // rejected parameter, by contrast, adds no entry at all.
                        m_CapsulesReconnues.Add(Convert.ToByte(Numero), null);
                        break;

                }
            }

        }
    }
}
