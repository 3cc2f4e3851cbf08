/*
 * Reads one analog input immediately and hands the reply to that input's sensor. In binary mode
 * the reply goes over as raw bytes; otherwise it goes over as text.
 */
using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaEntreeAnalogiqueImmediat : WOCommandeEtRetour
    {
        #region Attributs

        WOEntreeCapteur m_EntreeCapteur = null;

        #endregion

        /// <summary>
        /// Demande l'état d'une entrée analogique
        /// </summary>
        /// <param name="_station">Station concernée</param>
        /// <param name="_entree">Entrée concernée</param>
        public WOCmdBrareniaEntreeAnalogiqueImmediat(BraveRenStation _station, WOEntreeCapteur _entree)
            : base("ZEA", _station, 2, 0, 0)
        {
            // The command becomes a single letter whose character code is 64 plus the input
            // number, so input 1 gives 'A' and 2 gives 'B'. The ZEA keyword is dropped.
            char _lettre = Convert.ToChar(64 + _entree.NumeroEntree);
            this.m_Commande = _lettre.ToString();

            this.m_EntreeCapteur = _entree;
        }

        protected override void Traitement()
        {
            // m_Appareil must be a BraveRenStation, or this cast throws InvalidCastException.
            if (((BraveRenStation)this.m_Appareil).RenvoieBIN)
            {
                this.m_EntreeCapteur.Capteur.TraiteByte(this.m_EntreeCapteur, this.m_ByteRetour);
            }
            else
            {
                this.m_EntreeCapteur.Capteur.TraiteCaractere(this.m_EntreeCapteur, this.m_StrRetour);
            }
        }
    }
}
