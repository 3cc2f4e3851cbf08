using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Sends ZSBLOC followed by the output state as a decimal number.
    /// </summary>
    public class WOCmdBrareniaBloc : WOCommande
    {
        /// <summary>
        /// Met la station en état de bloc
        /// </summary>
        /// <param name="_mot">Etat des sorties</param>
        public WOCmdBrareniaBloc(byte _mot)
            : base("ZSBLOC")
        {
            if (_mot < 0)
            {
                throw new ArgumentException("Etat des sorties incorrect");
            }
            // The byte is written in decimal, so the argument is always between 0 and 255.
            m_Commande = m_Commande + " " + Convert.ToString(_mot);
        }
    }
}
