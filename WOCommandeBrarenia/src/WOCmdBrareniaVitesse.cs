using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaVitesse : WOCommande
    {
        /// <summary>
        /// Change le vitesse de la liaison série de la station
        /// </summary>
        /// <param name="_vitesse">Vitesse de la station</param>
        public WOCmdBrareniaVitesse(Vitesse _vitesse)
            : base("ZBAUDS")
        {
            // The Vitesse value is sent as its integer value.
            m_Commande = m_Commande + " " + Convert.ToString((int)_vitesse);
        }
    }
}
