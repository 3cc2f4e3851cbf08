/*
 * Probes serial ports for a device that answers a one-byte query with a line containing "mBRARENIA
 * ". DetecteAppareil goes through the system's port names and skips those the shared device
 * manager reports as in use. It tries each remaining port at 115200 baud first and then at 9600.
 * On a match it records the port name, passes the reply to NumeroVersion and sets EtatAppareil to
 * Detecte, while errors on a port only move the search on to the next one.
 */
using BraveRen;
using WOSerialPort;
using WORS232StationBrarenia;

namespace WODynamiqueCOMMuBrarenia
{
    public class WOCOMMuBrarenia : WORS232StationBrareniaClass
    {
        public WOCOMMuBrarenia() : base("MuBrarenia")
        {
            // Stores 9600 as the configured port speed, whereas detection opens ports at 115200
            // first and falls back to 9600 only after a failed read.
            m_ConfigurationAppareil.SetValeur("SPort_vitesse", 9600);
        }

        /// <summary>
        /// Détecte un appareil sur les ports série non utilisés par le gestionnaire d'appareil
        /// </summary>
        public override void DetecteAppareil()
        {
            #region Phase de recherche des ports
            string[] ports;

            try
            {
                ports = WOSerialPortClass.GetPortNames();
            }
            catch (System.Exception ex)
            {
                // If the port list can't be read, detection ends without trying any port and the
                // device state stays as it was.
                return;
            }
            #endregion

            // The loop does not stop after a match, so a later port that also answers sets the
            // port name and version again.
            foreach (string port in ports)
                if(!WOGestionnaireAppareil.Instance.IsPortComUtilise(port))
                    using (WOSerialPortClass _port = new WOSerialPortClass(port, 115200))
                    {
                        #region Phase de configuration des ports
                        string sReponse = "";
                        try
                        {
                            // Each ReadLine waits at most 500 ms, and with '\r' as the line end a
                            // reply is complete at its first carriage return.
                            _port.ReadTimeout = 500;
                            _port.NewLine = '\r';
                            try
                            {
                                _port.Open();
                            }
                            catch (System.Exception ex)
                            {
                                continue;
                            }

                            // A port that opened without error but does not report Online is
                            // skipped, and the using block still disposes it.
                            if (!_port.Online)
                                continue;

                            #region Premiere phase de recherche de l'appareil
                            _port.Write((byte)222);

                            // Only a failed read at 115200 baud leads to the 9600 baud retry. A
                            // reply at the higher speed is checked the same way.
                            try
                            {
                                sReponse = _port.ReadLine();
                                if (sReponse.Contains("mBRARENIA "))
                                {
                                    SetNomPort(_port.PortName);
                                    NumeroVersion(sReponse);
                                    EtatAppareil = E_EtatAppareil.Detecte;
                                }
                            }
                            catch (System.Exception exc)
                            {
                                _port.Close();

                                // The same port object is closed, switched to the lower speed and
                                // opened again, rather than a new one being created.
                                _port.BaudRate = 9600;
                                try
                                {
                                    _port.Open();
                                }
                                catch (System.Exception e)
                                {
                                    continue;
                                }

                                if (!_port.Online)
                                    continue;

                                #region Deuxieme phase de recherche de l'appareil
                                _port.Write((byte)222);
                                // A timeout here has no local catch, so it reaches the outer
                                // catch, which leaves the port undetected and moves on.
                                sReponse = _port.ReadLine();
                                if (sReponse.Contains("mBRARENIA "))
                                {
                                    SetNomPort(_port.PortName);
                                    NumeroVersion(sReponse);
                                    EtatAppareil = E_EtatAppareil.Detecte;
                                }

                                // Reached only when the second read returns, and the using block
                                // disposes the port on every other path as well.
                                _port.Close();
                                _port.Dispose();
                                #endregion
                            }
                            #endregion
                        }
                        catch (System.Exception ex)
                        {

                        }
                        #endregion
                    }
        }
    }
}
