/*
 * Reads one logic input with ZEBIT followed by the input number, and passes the value to the input
 * as a double.
 */
using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaEntreeBinaireImmediat : WOCommandeEtRetour
    {
        #region Attributs

        WOEntreeCapteur m_EntreeCapteur = null;

        #endregion

        /// <summary>
        /// Demande l'état d'une entrée logique
        /// </summary>
        /// <param name="_station">Station concernée</param>
        /// <param name="_entree">Entrée concernée</param>
        public WOCmdBrareniaEntreeBinaireImmediat(BraveRenStation _station, WOEntreeCapteur _entree)
            : base("ZEBIT", _station, 1, 0, 0)
        {
            m_Commande = m_Commande + " " + Convert.ToString(_entree.NumeroEntree);

            this.m_EntreeCapteur = _entree;
        }

        protected override void Traitement()
        {
            int entrees = 0;
            if (((BraveRenStation)this.m_Appareil).RenvoieBIN)
            {
                // In binary mode only the first reply byte is used, giving a value from 0 to 255.
                entrees = m_ByteRetour[0];
            }
            else
            {
                // In ASCII mode the whole reply must parse as an integer, or Convert.ToInt32
                // throws FormatException.
                entrees = Convert.ToInt32(m_StrRetour);
            }

            this.m_EntreeCapteur.TraiteLecture(Convert.ToDouble(entrees));
        }
    }
}
