namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZRESUL! du Multimex;
    /// Cette commande permet de récupérer les resultats d'acquisition à intervalle constant.</summary>
    public class WOCmdMultimexRecupereAcquisition : WOCommandeEtRetour
    {
        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZRESUL!</summary>
        /// <param name="_appareil"></param>
        /// <param name="_DebutMesure">Mesure à partir de l'acquisition 
        /// où il faut commence la récupération</param>
        /// <param name="_nbMesures">Nombre de mesures à récupérer</param>
        /// <param name="_nbByteTraitement"></param>
        /// <param name="_nbCaractereTraitement"></param>
        public WOCmdMultimexRecupereAcquisition(WOAppareil _appareil, long _DebutMesure, long _nbMesures, long _nbByteTraitement, long _nbCaractereTraitement) : base("ZRESUL!", _appareil, _nbMesures * 2, _nbByteTraitement, _nbCaractereTraitement)
        {            
            // The expected byte count, _nbMesures * 2, is given to the base constructor: two bytes
            // per measurement.
            this.m_Commande += " " + Convert.ToString(_DebutMesure) + " " + Convert.ToString(_nbMesures);            
        }

        #endregion
    }
}
