/*
 * Adapts the inherited ordinate button for displaying a curve: the base is built with false as its
 * third argument, the padlock button is hidden, and a delete click raises SupprimeBouton only
 * after the user confirms.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using POParametres;
#endregion

namespace Fensanix.Controles
{
	public partial class POBtnOrdonneeAffiche : POBtnOrdonnee
	{
        public event EventHandler SupprimeBouton;

		///////////////////////////////////////////////////////////
		// Constructeur
		///////////////////////////////////////////////////////////
		public POBtnOrdonneeAffiche()
		{
			InitializeComponent();
		}

        /// <summary>
        /// This constructor does not call InitializeComponent, so the designer's flat-appearance
        /// settings for the two buttons apply only to the parameterless constructor.
        /// </summary>
        public POBtnOrdonneeAffiche(POBoutonParametres _param, PODonnees.POSerie _serie)
            : base(_param, _serie, false)
        {
            base.m_Aide.SetToolTip(base.m_BoutonSupprimer, "Supprimer la courbe");
            base.m_BtnCadenas.Visible = false;
        }
        protected override void EventBtnSupprimerClick(object _sender, EventArgs _args)
        {
            if (MessageBox.Show("Souhaitez-vous supprimer cette courbe ?", "Attention!",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Answering No, or having no subscriber, leaves the curve untouched; handlers
                // receive this control as sender and null event arguments.
                if (SupprimeBouton != null)
                {
                    SupprimeBouton(this, null);
                }
            }
        }
	}
}
