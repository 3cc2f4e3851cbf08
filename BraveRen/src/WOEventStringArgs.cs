using System;

namespace BraveRen
{
    /// <summary>
    /// Event appelé quand l'acquisition est validée avec un string donnant les raisons de la non validation
    /// </summary>
    public class WOEventStringArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor; it may be null if null is passed.
        /// </summary>
        public readonly string Message;

        /// <summary>
        /// Constructeur Eventargs string
        /// </summary>
        /// <param name="_message">le string à envoyer pour tout comprendre</param>
        public WOEventStringArgs(string _message)
        {
            Message = _message;
        }
    }

}
