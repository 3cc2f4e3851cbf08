using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// The sent command is ZSBIT to set an output and ZRBIT to reset it, never a single command
    /// with a state argument.
    /// </summary>
    public class WOCmdBrareniaForceSortie : WOCommande
    {
        /// <summary>
        /// Force l'état d'une sortie
        /// </summary>
        /// <param name="_NumeroEntree">numéro de l'entrée</param>
        /// <param name="_sortie">Etat de la sortie</param>
        public WOCmdBrareniaForceSortie(byte _NumeroEntree, byte _sortie)
        {
            // Only 0 and 1 are accepted, so the command choice below has exactly two branches.
            if ((_sortie != 0) && (_sortie != 1))
            {
                throw new ArgumentException("La sortie est différente de 0 ou 1");
            }
            if (_sortie == 0)
            {
                this.m_Commande = "ZRBIT " + _NumeroEntree;
            }
            else
            {
                this.m_Commande = "ZSBIT " + _NumeroEntree;
            }
        }
    }
}
