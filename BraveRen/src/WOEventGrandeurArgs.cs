using System;
using System.Security.Permissions;


namespace BraveRen
{
    /// <summary>
    /// Evenement déclenché lors qu'une grandeur a été changée.
    /// </summary>
    public class WOEventGrandeurArgs:  System.EventArgs
    {
        /// <summary>
        /// Nouvelle grandeur.
        /// </summary>
        public readonly BraveRenGrandeur NouvelleGrandeur;
        /// <summary>
        /// Ancienne grandeur
        /// </summary>
        public readonly BraveRenGrandeur AncienneGrandeur;

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="_NouvelleGrandeur">Nouvelle grandeur.</param>
        /// <param name="_AncienneGrandeur">Ancienne grandeur.</param>
        public WOEventGrandeurArgs(BraveRenGrandeur _NouvelleGrandeur, BraveRenGrandeur _AncienneGrandeur)
        {
            // Either reference may be null; it is stored unchecked.
            NouvelleGrandeur = _NouvelleGrandeur;
            AncienneGrandeur = _AncienneGrandeur;
        }
    }
}
