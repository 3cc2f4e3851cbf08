using System;

namespace WOSerialPort
{
    /// <summary>
    /// Erreur du port série (ouverture, lecture ou écriture).
    /// </summary>
    public class WOCommPortException : Exception
    {
        public WOCommPortException(string _message, Exception _inner)
            : base(_message, _inner)
        {
        }
    }
}
