/*
 * Drives a station through a System.IO.Ports.SerialPort configured from the device settings. The
 * constructor registers default baud rate, timeout and line terminator. InitialiseAppareil
 * validates the port name, applies the settings, opens the port and registers it with the shared
 * device manager, and QuitteAppareil closes and unregisters it. Read and write errors share one
 * handler, which lets CommandeRedemarrage try to recover from timeouts and invalid-operation
 * errors before the base station deals with them. InitialiseAppareil must run before any write,
 * because the port is created there.
 */
using System;

namespace WORS232Station
{
    /// <summary>
    /// Description récapitulative de WORS232WinClass.
    /// </summary>
    public class WORS232WinStationClass : BraveRen.BraveRenStation
    {
        /// <summary>
        /// Null until InitialiseAppareil creates it.
        /// </summary>
        protected System.IO.Ports.SerialPort m_SerialPort;

        public WORS232WinStationClass(string _nomAppareil, string _constructeurAppareil, bool _autodetectable)
            : base(_nomAppareil, _constructeurAppareil, _autodetectable)
        {
            m_ConfigurationAppareil.AjouteParametre("SPort_vitesse", 9600);
            m_ConfigurationAppareil.AjouteParametre("SPort_tempslimite", 3000);
            m_ConfigurationAppareil.AjouteParametre("SPort_newline", Convert.ToString('\r'));
        }

        public override void InitialiseAppareil()
        {
            base.InitialiseAppareil();

            int iEnt = 0;
            string sTemp = "";

            m_ConfigurationAppareil.GetValeur("SPort_nom", ref sTemp);
            // The configured name is checked before the port is built; the exception carries no
            // message.
            if (sTemp == "")
            {
                throw new System.InvalidOperationException();
            }

            m_SerialPort = new System.IO.Ports.SerialPort(sTemp);

            m_ConfigurationAppareil.GetValeur("SPort_vitesse", ref iEnt);
            // iEnt is reused: it first holds the baud rate, then the timeout value.
            m_SerialPort.BaudRate = iEnt;

            m_ConfigurationAppareil.GetValeur("SPort_tempslimite", ref iEnt);
            m_SerialPort.ReadTimeout = iEnt;
            // One value serves both read and write timeouts, in milliseconds as SerialPort
            // expects; the registered default is 3000.
            m_SerialPort.WriteTimeout = iEnt;

            m_ConfigurationAppareil.GetValeur("SPort_newline", ref sTemp);
            // The whole configured string becomes the terminator, so a multi-character terminator
            // is kept intact.
            m_SerialPort.NewLine = sTemp;

            //Ouverture du port série
            try
            {
                m_SerialPort.Open();
            }
            catch (Exception)
            {
                // An open failure marks the device disconnected and rethrows, so registration and
                // the OK state are skipped.
                EtatAppareil = BraveRen.E_EtatAppareil.Deconnecte;
                throw;
            }

            BraveRen.WOGestionnaireAppareil.Instance.AjoutePortCom(m_SerialPort.PortName);

            EtatAppareil = BraveRen.E_EtatAppareil.OK;
        }

        protected override void TraiteExceptionCommandeLecture(Exception _e)
        {
            if (_e is BraveRen.WOAcquisitionInterruptException)
            {
                // During an acquisition the interruption is rethrown as a new exception; otherwise
                // only the wait flag is cleared and the error stops here.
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
            else if (_e is System.TimeoutException ||
                     _e is System.InvalidOperationException)
            {
                // A true result means the device recovered and the error is considered handled; a
                // false result falls through to the base handling, as every other exception type
                // does.
                if (CommandeRedemarrage())
                    return;
            }

            //Remontée port série fermé
            base.TraiteExceptionCommandeLecture(_e);
        }

        /// <summary>
        /// Meant to be overridden by subclasses to try to recover the device; returning true keeps
        /// the error from reaching the base handler.
        /// </summary>
        protected virtual bool CommandeRedemarrage()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        protected override void TraiteExceptionCommandeEcriture(Exception _e)
        {
            // Write errors reuse the read handler, including the restart attempt.
            TraiteExceptionCommandeLecture(_e);
        }

        protected override void EcritCommande(string _commande)
        {
            // A closed port throws here, while the byte overload below marks the device
            // disconnected and returns without writing.
            if (!m_SerialPort.IsOpen)
            {
                throw new InvalidOperationException("Le port COM est fermé");
            }
            m_SerialPort.WriteLine(_commande);
        }

        protected override void EcritCommande(byte[] _commande)
        {
            if (!m_SerialPort.IsOpen)
            {
                EtatAppareil = BraveRen.E_EtatAppareil.Deconnecte;
                return;
            }
            // The whole array is sent, starting from offset zero.
            m_SerialPort.Write(_commande, 0, _commande.Length);
        }

        protected void FermePortSerie()
        {
            //Fermeture du port série avant la retrait de l'appareil
            try
            {
                // Close errors are swallowed so that unregistration and the base teardown still
                // happen.
                if (m_SerialPort.IsOpen)
                {
                    m_SerialPort.Close();
                }
            }
            catch (Exception)
            {
            }

            string temp = "";
            // The name is read again from configuration rather than from the port object.
            m_ConfigurationAppareil.GetValeur("SPort_nom", ref temp);
            BraveRen.WOGestionnaireAppareil.Instance.RetirePortCom(temp);
        }

        public override void QuitteAppareil()
        {
            // The port is closed and unregistered before the base teardown runs.
            FermePortSerie();

            base.QuitteAppareil();
        }
    }
}
