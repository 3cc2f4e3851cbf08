/*
 * Searches the serial ports for a portable device. Each port that the shared device manager does
 * not report as used is opened at 115200 baud and sent byte 222. The code then reads a reply
 * ending in a carriage return and checks it for "Portable 2". If that read throws, the same port
 * is reopened at 9600 and probed once more. On a match, the code stores the port name, passes the
 * reply to NumeroVersion and sets the state to Detecte, and the loop goes on to the remaining
 * ports.
 */
using System;
using System.Linq;
using WOSerialPort;
using BraveRen;

namespace WODynamiqueCOMBrareniaPortable
{
    public class WOCOMBrareniaPortable : WORS232StationBrarenia.WORS232StationBrareniaClass
    {
        /// <summary>
        /// The base name "BrareniaPortable" identifies this device; the stored default speed is 9600
        /// even though detection tries 115200 first.
        /// </summary>
        public WOCOMBrareniaPortable()
            : base("BrareniaPortable")
        {
            m_ConfigurationAppareil.SetValeur("SPort_vitesse", 9600);
        }

        public override void DetecteAppareil()
        {
            string[] aListePorts;
            // If the ports cannot be listed, the method returns without changing the device state.
            try
            {
                aListePorts = WOSerialPortClass.GetPortNames();
            }
            catch (System.Exception)
            {
                return;
            }

            foreach (string aCOMPort in aListePorts)
            {
                if (WOGestionnaireAppareil.Instance.IsPortComUtilise(aCOMPort))
                {
                    continue;
                }
                // The port object lives only for this pass; the using block disposes it on every
                // exit, including the continue paths that skip Close.
                WOSerialPortClass aSerialPort = new WOSerialPortClass(aCOMPort, 115200);
                using (aSerialPort)
                {
                    try
                    {
                        string aReponsePort = "";
                        // A 500 ms read timeout bounds each ReadLine, so a silent port costs about
                        // half a second per speed tried.
                        aSerialPort.ReadTimeout = 500;
                        aSerialPort.NewLine = '\r';
                        try
                        {
                            aSerialPort.Open();
                        }
                        catch (Exception)
                        { 
                            continue;
                        }

                        // A port that opens but does not report Online is skipped without being
                        // probed.
                        if (aSerialPort.Online == false)
                        { 
                            continue;
                        }
            
                        aSerialPort.Write((byte)222);
                        try
                        {
                            // Any exception from this ReadLine, such as a timeout at the wrong
                            // speed, jumps to the catch below and retries at 9600.
                            aReponsePort = aSerialPort.ReadLine();
                            if (aReponsePort.Contains("Portable 2"))
                            {
                                SetNomPort(aSerialPort.PortName);
                                NumeroVersion(aReponsePort);
                                ChangeAppareilEtat(E_EtatAppareil.Detecte);
                            }
                            // The port is closed whether or not the reply matched.
                            aSerialPort.Close();
                        }
                        catch (System.Exception)
                        { 
                            aSerialPort.Close();
                            // BaudRate is only changed while the port is closed, and then the same
                            // port is reopened.
                            aSerialPort.BaudRate = 9600;
                            try
                            {
                                aSerialPort.Open();
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (aSerialPort.Online == false)
                            {
                                continue;
                            }

                            aSerialPort.Write((byte)222);
                            // A failure here is not caught locally; the outer catch skips to the
                            // next port.
                            aReponsePort = aSerialPort.ReadLine();
                            // Only a reply containing "Portable 2" counts, at either speed.
                            if (aReponsePort.Contains("Portable 2"))
                            {
                                SetNomPort(aSerialPort.PortName);
                                NumeroVersion(aReponsePort);
                                ChangeAppareilEtat(E_EtatAppareil.Detecte);
                            }
                            aSerialPort.Close();
                        }
                    }
                    catch (System.Exception)
                    { 
                        // Any other failure on this port, including the second read, leaves the
                        // state unchanged and moves to the next port.
                        continue;
                    }
                }
            }
        }
    }
}
