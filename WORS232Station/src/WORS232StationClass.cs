/*
 * Drives a station over a serial port built from the device settings. The constructor registers
 * default speed, read timeout and line terminator. InitialiseAppareil reads them back with the
 * port name, opens the port and registers it with the shared device manager, and QuitteAppareil
 * closes and unregisters it. Write errors are routed through the same handler as read errors
 * before reaching the base station's handling. InitialiseAppareil must run before any write, since
 * the port object is only created there.
 */
using System;

namespace WORS232Station
{
    /// <summary>
    /// Description récapitulative de WORS232StationClass.
    /// </summary>
    public class WORS232StationClass : BraveRen.BraveRenStation
    {
        /// <summary>
        /// Null until InitialiseAppareil creates it, so writing or closing depends on
        /// initialisation having run.
        /// </summary>
        protected WOSerialPort.WOSerialPortClass m_SerialPort;

        public WORS232StationClass(string _nomAppareil, string _constructeurAppareil, bool _autodetectable)
            : base(_nomAppareil, _constructeurAppareil, _autodetectable)
        {
            // These are defaults only; no SPort_nom is added here, and InitialiseAppareil rejects
            // an empty port name.
            m_ConfigurationAppareil.AjouteParametre("SPort_vitesse", 9600);
            m_ConfigurationAppareil.AjouteParametre("SPort_tempslimite", 3000);
            // The terminator is stored as a one-character string holding a carriage return;
            // InitialiseAppareil keeps only its first character.
            m_ConfigurationAppareil.AjouteParametre("SPort_newline", Convert.ToString('\r'));
        }

        public override void InitialiseAppareil()
        {
            base.InitialiseAppareil();

            string sTemp = "";
            int iEnt = 0;

            // sTemp and iEnt are reused for several parameters, so each GetValeur call overwrites
            // the previous value.
            m_ConfigurationAppareil.GetValeur("SPort_nom", ref sTemp);
            m_ConfigurationAppareil.GetValeur("SPort_vitesse", ref iEnt);

            m_SerialPort = new WOSerialPort.WOSerialPortClass(sTemp, iEnt);

            if (m_SerialPort.PortName.Equals(""))
            {
                throw new System.InvalidOperationException("Le nom du port est vide");
            }

            m_ConfigurationAppareil.GetValeur("SPort_tempslimite", ref iEnt);
            m_SerialPort.ReadTimeout = iEnt;

            m_ConfigurationAppareil.GetValeur("SPort_newline", ref sTemp);
            // Only the first character is used, so a longer configured terminator is cut to one
            // character and an empty string makes the indexing throw.
            m_SerialPort.NewLine = sTemp[0];

            //Ouverture du port série
            try
            {
                m_SerialPort.Open();
            }
            catch (Exception)
            {
                // On an open failure the device is marked disconnected and the exception still
                // propagates, so the port is neither registered nor set to OK.
                EtatAppareil = BraveRen.E_EtatAppareil.Deconnecte;
                throw;
            }

            // Registration happens only after a successful open; FermePortSerie removes it again.
            BraveRen.WOGestionnaireAppareil.Instance.AjoutePortCom(m_SerialPort.PortName);

            EtatAppareil = BraveRen.E_EtatAppareil.OK;
        }

        protected override void TraiteExceptionCommandeLecture(Exception _e)
        {
            if (_e is BraveRen.WOAcquisitionInterruptException)
            {
                // During an acquisition the interruption is rethrown as a new exception; otherwise
                // only the wait flag is cleared and the error goes no further.
                if (m_EtatAppareil == BraveRen.E_EtatAppareil.Acquisition)
                {
                    throw new BraveRen.WOAcquisitionInterruptException();
                }
                else
                {
                    m_WaitFinAcquisition = false;
                }
                return;
            }
            else if (_e is WOSerialPort.WOCommPortException ||
                     _e is System.TimeoutException ||
                     _e is System.InvalidOperationException)
            {
                base.TraiteExceptionCommandeLecture(_e);
            }

            //Remontée port série fermé
            base.TraiteExceptionCommandeLecture(_e);
        }

        protected override void TraiteExceptionCommandeEcriture(Exception _e)
        {
            // Write errors get exactly the same treatment as read errors.
            TraiteExceptionCommandeLecture(_e);
        }

        protected override void EcritCommande(string _commande)
        {
            // String commands throw on a closed port, whereas the byte overload below marks the
            // device disconnected and returns silently.
            if (!m_SerialPort.Online)
            {
                throw new InvalidOperationException("Le port COM est fermé");
            }
            m_SerialPort.WriteLine(_commande);
        }

        protected override void EcritCommande(byte[] _commande)
        {
            if (!m_SerialPort.Online)
            {
                EtatAppareil = BraveRen.E_EtatAppareil.Deconnecte;
                return;
            }
            m_SerialPort.Write(_commande);
        }

        protected void FermePortSerie()
        {
            //Fermeture du port série avant la retrait de l'appareil
            try
            {
                // Any error while closing is ignored so that the port name is still unregistered
                // and QuitteAppareil can continue.
                if (m_SerialPort.Online)
                {
                    m_SerialPort.Close();
                }
            }
            catch (Exception)
            {
            }

            string temp = "";
            // The name is taken from configuration, not from the port object.
            m_ConfigurationAppareil.GetValeur("SPort_nom", ref temp);
            BraveRen.WOGestionnaireAppareil.Instance.RetirePortCom(temp);
        }

        public override void QuitteAppareil()
        {
            // The port is released before the base teardown runs.
            FermePortSerie();

            base.QuitteAppareil();
        }
    }
}
