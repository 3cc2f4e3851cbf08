/*
 * Forwards port settings and I/O to a SerialPort owned by the instance and created in the
 * constructor. Open, the read methods and the write methods catch IOException and rethrow it as
 * WOCommPortException, keeping the original as inner exception and its message. Open does the same
 * with UnauthorizedAccessException. Other exceptions pass through unchanged. The port has to be
 * opened with Open before any read or write, and Dispose releases the underlying port.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace WOSerialPort
{
    /// <summary>
    /// Port série des appareils, sur System.IO.Ports.SerialPort : fin de ligne sur un caractère,
    /// lectures d'octets et de caractères, erreurs du port remontées en WOCommPortException.
    /// Les délais dépassés restent des TimeoutException.
    /// </summary>
    public class WOSerialPortClass : IDisposable
    {
        private SerialPort m_Port;

        public WOSerialPortClass(string _portName, int _baudRate)
        {
            m_Port = new SerialPort(_portName, _baudRate);
            // SerialPort's default NewLine is a line feed. With a carriage return, ReadLine stops
            // at "\r" and WriteLine appends "\r".
            m_Port.NewLine = "\r";
        }

        /// <summary>
        /// Noms des ports série de la machine.
        /// </summary>
        public static string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// PortName, BaudRate and DataBits only forward to SerialPort. SerialPort refuses a
        /// PortName change while the port is open, throwing InvalidOperationException, which is not
        /// wrapped here.
        /// </summary>
        public string PortName
        {
            get { return m_Port.PortName; }
            set { m_Port.PortName = value; }
        }

        public int BaudRate
        {
            get { return m_Port.BaudRate; }
            set { m_Port.BaudRate = value; }
        }

        public int DataBits
        {
            get { return m_Port.DataBits; }
            set { m_Port.DataBits = value; }
        }

        /// <summary>
        /// Délai de lecture en millisecondes, -1 pour attendre sans limite.
        /// </summary>
        public int ReadTimeout
        {
            get { return m_Port.ReadTimeout; }
            set { m_Port.ReadTimeout = value; }
        }

        /// <summary>
        /// Caractère de fin de ligne de ReadLine et WriteLine.
        /// </summary>
        public char NewLine
        {
            // Only the first character of the underlying NewLine is returned. This loses nothing,
            // because the setter always stores a one-character string.
            get { return m_Port.NewLine[0]; }
            set { m_Port.NewLine = value.ToString(); }
        }

        /// <summary>
        /// Vrai si le port est ouvert.
        /// </summary>
        public bool Online
        {
            get { return m_Port.IsOpen; }
        }

        public void Open()
        {
            try
            {
                m_Port.Open();
            }
            catch (IOException e)
            {
                throw new WOCommPortException(e.Message, e);
            }
            catch (UnauthorizedAccessException e)
            {
                // SerialPort.Open throws UnauthorizedAccessException when access is denied or the
                // port is already open, for example in another process. Mapping it here gives
                // callers one exception type for every opening failure.
                throw new WOCommPortException(e.Message, e);
            }
        }

        public void Close()
        {
            m_Port.Close();
        }

        public void Dispose()
        {
            m_Port.Dispose();
        }

        public void DiscardInBuffer()
        {
            m_Port.DiscardInBuffer();
        }

        /// <summary>
        /// This blocks until a byte arrives. When ReadTimeout elapses first, the TimeoutException
        /// is not caught here.
        /// </summary>
        public int ReadByte()
        {
            try
            {
                return m_Port.ReadByte();
            }
            catch (IOException e)
            {
                throw new WOCommPortException(e.Message, e);
            }
        }

        public char ReadChar()
        {
            try
            {
                // SerialPort.ReadChar decodes one character with the port's Encoding and returns
                // it as an int, so the cast only restores the char.
                return (char)m_Port.ReadChar();
            }
            catch (IOException e)
            {
                throw new WOCommPortException(e.Message, e);
            }
        }

        public string ReadLine()
        {
            try
            {
                return m_Port.ReadLine();
            }
            catch (IOException e)
            {
                throw new WOCommPortException(e.Message, e);
            }
        }

        public string ReadExisting()
        {
            try
            {
                // This does not wait for data: it returns whatever is already buffered, which may
                // be an empty string.
                return m_Port.ReadExisting();
            }
            catch (IOException e)
            {
                throw new WOCommPortException(e.Message, e);
            }
        }

        public void Write(byte _octet)
        {
            // A single byte goes through the array overload so that it gets the same exception
            // mapping.
            Write(new byte[] { _octet });
        }

        public void Write(byte[] _octets)
        {
            try
            {
                // The whole array is sent. A null array fails on _octets.Length before the port is
                // reached, outside the IOException catch.
                m_Port.Write(_octets, 0, _octets.Length);
            }
            catch (IOException e)
            {
                throw new WOCommPortException(e.Message, e);
            }
        }

        public void WriteLine(string _texte)
        {
            try
            {
                // The text is sent followed by the NewLine character, which is a carriage return
                // unless it has been changed.
                m_Port.WriteLine(_texte);
            }
            catch (IOException e)
            {
                throw new WOCommPortException(e.Message, e);
            }
        }
    }
}
