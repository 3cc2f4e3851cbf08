using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// True sends 0 and false sends 1.
    /// </summary>
    public class WOCmdBrareniaFormat : WOCommande
    {
        /// <summary>
        /// Change le format d'ouverture de la station
        /// </summary>
        /// <param name="_Format16">Format 16 bits si vrai, 8 bits si faux</param>
        public WOCmdBrareniaFormat(bool _Format16)
            : base("ZFORMAT")
        {
            if (_Format16)
            {
                m_Commande += " 0";
            }
            else
            {
                this.m_Commande += " 1";
            }
        }
    }
}
