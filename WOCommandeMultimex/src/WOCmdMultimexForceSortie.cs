namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZRBIT du Multimex;
    /// Cette commande permet de forcer le bit de sortie d'une entrée binaire
    /// à 1 ou à 0</summary>
    public class WOCmdMultimexForceSortie : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZRBIT ou ZSBIT</summary>
        /// <param name="_NumeroEntree">Le numéro de l'entrée de la capsule</param>
        /// <param name="_sortie">0 si on veut forcer la sortie à 0
        /// -1 si on veut forcer la sortie à 1</param>
        public WOCmdMultimexForceSortie(byte _NumeroEntree, byte _sortie)
        {
            // Only 0 and 1 are accepted; 0 builds "ZRBIT n" and 1 builds "ZSBIT n". The base
            // constructor takes no name here; m_Commande is set below.
            if ((_sortie != 0) && (_sortie != 1)) throw new ArgumentException("La sortie est différente de 0 ou 1");
            if (_sortie == 0)
            {
                this.m_Commande = "ZRBIT " + _NumeroEntree;
            }
            else
            {
                this.m_Commande = "ZSBIT " + _NumeroEntree;
            }
        }
        #endregion
    }
}
