/*
 * Drives the interface over a serial port. DetecteAppareil probes each free port; on a reply
 * containing the expected identifier it records the port, parses the firmware version into
 * m_VersionPilote and, above 1.08, asks whether mains power is present. Those two fields gate
 * CalculeCommandeAcquisitionTemporelle. InitialiseAppareil adds six built-in capsules under keys 4
 * to 9 and one analog output.
 */
using System;
using System.Globalization;
using System.Threading;
using BraveRen;
using WOCapsules;
using WOSerialPort;
using WORS232StationBrarenia2;

namespace WODynamiqueCOMBrareniaLab
{
    /// <summary>
    /// Station driver for the BrareniaLab interface: finds it on a free serial port, reads its version
    /// and mains-power state, and registers six built-in capsules and one analog output.
    /// </summary>
    public class WOCOMBrareniaLab : WORS232StationBrarenia2Class
    {
        /// <summary>
        /// Holds the firmware version as a decimal, e.g. 1.09. It stays 0 until NumeroVersion
        /// parses a version, and 0 is below every threshold tested here.
        /// </summary>
        private decimal m_VersionPilote;

        private bool m_AlimentationPresente = true;

        //_________________________________________________________
        ///
        /// <summary> Constructeur de l'appareil </summary>
        //_________________________________________________________
        public WOCOMBrareniaLab()
            : base("BrareniaLab")
        {
            //284SU
            m_ConfigurationAppareil.SetValeur("Station_nombrecapteur", 10);
            //284(ex901) --> aucune sortie en plus, on considère que l'on a une sortie
            m_ConfigurationAppareil.SetValeur("Station_nombresortie", 1);
        }

        //_________________________________________________________
        ///
        /// <summary> Détecte si l'appareil est raccordé </summary>
        //_________________________________________________________
        public override void DetecteAppareil()
        {
            String[] ArrayComPortsNames;

            try
            {
                // If the port list cannot be read, detection ends without changing EtatAppareil.
                ArrayComPortsNames = WOSerialPortClass.GetPortNames();
            }
            catch (Exception)
            {
                return;
            }

            foreach (string Pret in ArrayComPortsNames)
            {
                // Ports already claimed through WOGestionnaireAppareil are skipped, so they are
                // never opened here.
                if (!(WOGestionnaireAppareil.Instance.IsPortComUtilise(Pret)))
                {
                    WOSerialPortClass PortCom = new WOSerialPortClass(Pret, 115200);

                    using (PortCom)
                    {
                        try
                        {
                            String StrReponseUnitaire = "";

                            // ReadLine below waits up to 3000 ms for a reply ending in '\r'. A
                            // timeout throws, and the outer handler moves on to the next port.
                            PortCom.ReadTimeout = 3000;
                            PortCom.NewLine = '\r';

                            try
                            {
                                PortCom.Open();
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (false == PortCom.Online)
                            {
                                continue;
                            }

                            // The two probe bytes are written with a 200 ms pause between them
                            // before the reply is read.
                            PortCom.Write((byte)254);
                            Thread.Sleep(200);
                            PortCom.Write((byte)0xDE);

                            StrReponseUnitaire = PortCom.ReadLine();

                            if (StrReponseUnitaire.Contains("ORPHYLAB"))
                            {
                                // The port name is stored before the version is parsed. The device
                                // is marked detected only when the reply contains the identifier.
                                SetNomPort(PortCom.PortName);

                                NumeroVersion(StrReponseUnitaire);

                                if (m_VersionPilote > Convert.ToDecimal(1.08))
                                {
                                    PortCom.Write((byte)0xE5);
                                    // ReadByte returns the byte as an int: 1 means power is
                                    // present, and 0 or any other value is treated as absent.
                                    // Firmware at 1.08 or below skips this query.
                                    Int32 charRead = PortCom.ReadByte();
                                    if (charRead == 0)
                                    {
                                        m_AlimentationPresente = false;
                                    }
                                    else if (charRead == 1)
                                    {
                                        m_AlimentationPresente = true;
                                    }
                                    else
                                    {
                                        m_AlimentationPresente = false;
                                    }
                                }

                                EtatAppareil = E_EtatAppareil.Detecte;
                            }

                            PortCom.Close();
                            PortCom.Dispose();
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                }
            }
        }

        //_________________________________________________________
        ///
        /// <summary> Détermine la version de l'appareil d'après la trame reçue </summary>
        /// 
        /// <param name="_str"> Trame contenant la version </param>
        //_________________________________________________________
        protected override void NumeroVersion(String _str)
        {
            // The base call runs first, and the version text is then read back from the
            // Station_version setting rather than from _str.
            base.NumeroVersion(_str);

            String StrNumeroVers = "", strVersion = "";

            m_ConfigurationAppareil.GetValeur("Station_version", ref strVersion);

            // Only digits and dots are kept, and each dot becomes a comma, so "V1.09b" becomes
            // "1,09".
            for (int i = 0; i < strVersion.Length; i++)
            {
                if ((strVersion[i] >= '0') && (strVersion[i] <= '9') || (strVersion[i] == '.'))
                {
                    if (strVersion[i] == '.')
                    {
                        StrNumeroVers += ",";
                    }
                    else
                    {
                        StrNumeroVers += strVersion[i];
                    }
                }
            }
            // The text is parsed with fr-FR, where the comma is the decimal separator, so "1,09"
            // gives 1.09. If parsing fails, for example on "1,2,3", TryParse sets m_VersionPilote
            // to 0.
            decimal.TryParse(StrNumeroVers, NumberStyles.Number, CultureInfo.GetCultureInfo("fr-FR"), out m_VersionPilote);
			}

        //_________________________________________________________
        ///
        /// <summary> Calcul la commande d'acquisition temporelle </summary>
        /// 
        /// <param name="_acquisition"> Paramètres d'acquisition député </param>
        //_________________________________________________________
        public override void CalculeCommandeAcquisitionTemporelle(WOAcquisitionTemporelle _acquisition)
        {
            // Firmware below 1.09, and later firmware without mains power, both reject intervals
            // whose value divided by 1000 is under 5: IntervalleMesure 4000 gives 4.0 and throws,
            // while 5000 passes.
            if (m_VersionPilote < Convert.ToDecimal(1.09))
            {
                if ((_acquisition.IntervalleMesure / 1000.0) < 5.0)
                {
                    throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieur ou égale à 5µs");
                }
            }
            else if (!m_AlimentationPresente)
            {
                if ((_acquisition.IntervalleMesure / 1000.0) < 5.0)
                {
                    throw new WOExceptionValidationAcquisition("Il faut alimenter l'interface au démarrage de celle-ci sur le secteur \n pour pouvoir faire une acquisition avec un intervalle inférieur à 5µs");
                }
            }
            else
            {
                // Only on firmware 1.09 or later with power present is this two-byte command sent
                // through ExecuteCommandeAvecRetour, before the base builds the acquisition
                // command.
                Byte[] Trame = new byte[2];
                Trame[0] = (byte)0xE0;
                Trame[1] = (byte)0x78;
                WOCommandeEtRetour commande = new WOCommandeEtRetour(Trame, this, 1, 1, 1);
                ExecuteCommandeAvecRetour(commande);
            }
            base.CalculeCommandeAcquisitionTemporelle(_acquisition);
        }

        //_________________________________________________________
        ///
        /// <summary> Initialise les sorties, les entrées et les capteurs de l'appareil </summary>
        //_________________________________________________________
        public override void InitialiseAppareil()
        {
            // Base initialisation runs first. Add throws if any of keys 4 to 9 is already present,
            // so these keys must still be free at this point.
            base.InitialiseAppareil();

            //284SU
            m_Capteurs.Add(4, new WOCapsuleIntegree25V(this, 4, 8));
            // Input numbers: U1 and U2 take 8 and 9, the two-input U3 takes 10 and 11, I1 and I2
            // take 12 and 13, and the two-input I3 takes 14 and 15, so no capsule shares an input
            // number.
            m_Capteurs[4].NomConnexion = "U1";
            m_Capteurs.Add(5, new WOCapsuleIntegree25V(this, 5, 9));
            m_Capteurs[5].NomConnexion = "U2";
            m_Capteurs.Add(6, new WOCapsuleIntegree6V(this, 6, 10));
            m_Capteurs[6].NomConnexion = "U3";
            m_Capteurs.Add(7, new WOCapsuleIntegree250mA(this, 7, 12));
            m_Capteurs[7].NomConnexion = "I1";
            m_Capteurs.Add(8, new WOCapsuleIntegree250mA(this, 8, 13));
            m_Capteurs[8].NomConnexion = "I2";
            m_Capteurs.Add(9, new WOCapsuleIntegree1000mA(this, 9, 14));
            m_Capteurs[9].NomConnexion = "I3";

            //284(ex901) --> aucune sortie en plus, on considère que l'on a une sortie
            m_Sorties.Add(0, new WOSortieAnalogique(this));
        }
    }
}
