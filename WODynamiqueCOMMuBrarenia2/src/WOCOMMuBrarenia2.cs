/*
 * Finds and registers a four-sensor serial station by probing each free COM port in turn. Each
 * port is opened at 115200 baud, sent a two-byte identification sequence, and its
 * carriage-return-terminated reply is checked for a marker. A matching reply records the port,
 * passes the reply to version parsing and marks the device as detected. Any failure on one port
 * skips to the next.
 */
using System;
using System.IO.Ports;
using System.Threading;
using BraveRen;
using WORS232StationBrarenia2;

namespace WODynamiqueCOMMuBrarenia2
{
    public class WOCOMMuBrarenia2 : WORS232StationBrarenia2Class
    {

        // ''' <summary>
        // ''' Constructeur de la classe de type MuBrarenia2
        // ''' </summary>
        public WOCOMMuBrarenia2() : base("MuBrarenia2")
        {
            m_ConfigurationAppareil.SetValeur("Station_nombrecapteur", 4);
        }

        public override void DetecteAppareil()
        {
            string[] ListPortCom;
            try
            {
                // If listing the ports throws, detection ends and the device state is left
                // unchanged.
                ListPortCom = SerialPort.GetPortNames();
            }
            catch (Exception)
            {
                // Gère l'absence de port RS232
                return;
            }

            foreach (var strPort in ListPortCom)
            {
                // Ports already held by another device in the shared manager are not opened, so
                // probing never disturbs them.
                if (!WOGestionnaireAppareil.Instance.IsPortComUtilise(strPort))
                {
                    // Ouvre le port
                    using (var serialPort = new SerialPort())
                    {
                        string strReponse = "";
                        try
                        {
                            serialPort.PortName = strPort;
                            serialPort.BaudRate = 115200;
                            // A port with no reply makes ReadLine throw after 500 ms, which the
                            // outer catch turns into a skip to the next port.
                            serialPort.ReadTimeout = 500;
                            serialPort.NewLine = Convert.ToString('\r');
                            try
                            {
                                serialPort.Open();
                            }
                            catch (Exception)
                            {
                                // Leaving through continue still disposes the port, because it
                                // sits inside the using block.
                                continue;
                            }

                            if (!serialPort.IsOpen)
                            {
                                continue;
                            }

                            // Envoi l'identifiant
                            serialPort.Write(new byte[] { 254 }, 0, 1);
                            // The device receives the two identification bytes 200 ms apart rather
                            // than back to back.
                            Thread.Sleep(200);
                            serialPort.Write(new byte[] { 222 }, 0, 1);

                            // Vérifie s'il s'agit bien du bon instrument
                            strReponse = serialPort.ReadLine();

                            // A substring test, so a reply with extra text around the marker still
                            // matches.
                            if (strReponse.Contains("mBRARENIA2"))
                            {
                                // Si c'est un Brarenia alors met à jour les infos
                                SetNomPort(serialPort.PortName);
                                NumeroVersion(strReponse);
                                ChangeAppareilEtat(E_EtatAppareil.Detecte);
                            }

                            // Ferme le port
                            serialPort.Close();
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                    }
                }
            }

        }

    }
}
