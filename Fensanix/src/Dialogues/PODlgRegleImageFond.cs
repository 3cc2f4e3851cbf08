/*
 * A settings window for a background image that turns clicks on its picture buttons, slider and
 * radio buttons into public events, leaving the image work itself to subscribers. The slider edits
 * a transparency value from 0 to 100 that is committed to m_Transparence only on validate, while
 * cancel pushes the stored value back into the slider. Deleting the image switches four buttons to
 * their "Stop" images and disables the transparency controls, and opening a new file restores
 * them. Each handler raises its event only when something is subscribed.
 */
using System.Drawing;

namespace Fensanix.Dialogues
{
    public partial class PODlgRegleImageFond : System.Windows.Forms.Form
    {
        public PODlgRegleImageFond(bool _ImageFixee)
        {
            InitializeComponent();

            m_Aide.SetToolTip(m_PctBoxDimension, "Changer la taille et déplace l'image");
            m_Aide.SetToolTip(m_PctBoxRognage, "Rogner l'image");
            m_Aide.SetToolTip(m_PctBoxOuvrir, "Changer l'image");
            m_Aide.SetToolTip(m_PctBoxSupprimer, "Supprimer l'image");
            m_Aide.SetToolTip(m_PctBoxValide, "Valider et ferme la fenêtre");
            m_Aide.SetToolTip(m_PctBoxRetour, "Annuler les modifications");

            // Setting Checked from code does not raise Click, so building the dialog fires neither
            // scale event.
            if(_ImageFixee)
            {
                m_PctBoxDependEchelle.Checked = false;
                m_PctBoxIndependantEchelle.Checked = true;
            }
            else
            {
                m_PctBoxDependEchelle.Checked = true;
                m_PctBoxIndependantEchelle.Checked = false;                
            }
        }


        public event System.EventHandler CommandeDimension;
        public event System.EventHandler CommandeRognage;
        public event System.EventHandler CommandeRetour;
        public event System.EventHandler CommandeSupprimer;
        public event System.EventHandler CommandeFixeAEchelle;
        public event System.EventHandler CommandeIndependantEchelle;
        public event System.EventHandler<BraveRen.WOEventStringArgs> CommandeOuvrir;
        public event System.EventHandler<BraveRen.WOEventStringArgs> CommandeTransparence;

        /// <summary>
        /// Write-only and clamped before use, so 150 becomes 100 and -5 becomes 0. Assigning the
        /// slider raises ValueChanged when the value differs, so the caller's own setting is echoed
        /// back through CommandeTransparence.
        /// </summary>
        public int Transparence
        {
            set
            {
                if(value < 0) { m_Transparence = 0; }
                else if (value > 100) { m_Transparence = 100; }
                else { m_Transparence = value; }
                m_TrckTransparence.Value = m_Transparence;
            }
        }
        /// <summary>
        /// Last committed transparency. It is what EventImgRetour restores and is replaced only by
        /// the setter or by EventImgValide.
        /// </summary>
        private int m_Transparence = 100;
        private void EventImgDimension(object _sender, System.EventArgs _args)
        {
            if(CommandeDimension != null){ CommandeDimension(this, new System.EventArgs()); }
        }
        private void EventImgRognage(object _sender, System.EventArgs _args)
        {
            if(CommandeRognage != null){ CommandeRognage(this, new System.EventArgs()); }
        }
        private void EventImgRetour(object _sender, System.EventArgs _args)
        {
            // Going back to the stored value raises CommandeTransparence (if the value changed) before
            // CommandeRetour.
            m_TrckTransparence.Value = m_Transparence;
            if(CommandeRetour != null){ CommandeRetour(this, new System.EventArgs()); }
        }
        private void EventImgValide(object _sender, System.EventArgs _args)
        {
            // Committing before closing makes a later cancel return to this value instead of the
            // earlier one.
            m_Transparence = m_TrckTransparence.Value;
            this.Close();
        }
        private void EventImgSupprimer(object _sender, System.EventArgs _args)
        {
            if(CommandeSupprimer != null){ CommandeSupprimer(this, new System.EventArgs()); }

            // These controls stay in this state until EventImgOuvrir loads a new file.
            m_PctBoxRetour.Image = Fensanix.Properties.Resources.Btn_ImgRetourStop;
            m_PctBoxDimension.Image = Fensanix.Properties.Resources.Btn_ImgDimensionStop;
            m_PctBoxRognage.Image = Fensanix.Properties.Resources.Btn_ImgRognageStop;
            m_PctBoxSupprimer.Image = Fensanix.Properties.Resources.Btn_ImgSupprimerStop;
            m_TrckTransparence.Enabled = false;
            m_Lbl0.Enabled = false;
            m_Lbl100.Enabled = false;
            m_LblTransparence.Enabled = false;
        }
        private void EventImgOuvrir(object _sender, System.EventArgs _args)
        {
            // Nothing changes when the file dialog is cancelled. Subscribers receive the chosen
            // path before the controls are enabled again.
            if(m_DlgOuvrirImage.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (CommandeOuvrir != null) {CommandeOuvrir(this, new BraveRen.WOEventStringArgs(m_DlgOuvrirImage.FileName));}

                m_PctBoxRetour.Image = Fensanix.Properties.Resources.Btn_ImgRetour;
                m_PctBoxDimension.Image = Fensanix.Properties.Resources.Btn_ImgDimension;
                m_PctBoxRognage.Image = Fensanix.Properties.Resources.Btn_ImgRognage;
                m_PctBoxSupprimer.Image = Fensanix.Properties.Resources.Btn_ImgSupprimer;
                m_TrckTransparence.Enabled = true;
                m_Lbl0.Enabled = true;
                m_Lbl100.Enabled = true;
                m_LblTransparence.Enabled = true;
            }
        }
        private void EventTransparenceChange(object _sender, System.EventArgs _args)
        {
            // The value travels as decimal text, so a slider at 35 sends "35".
            if(CommandeTransparence != null){ CommandeTransparence(this, new BraveRen.WOEventStringArgs(m_TrckTransparence.Value.ToString())); }
        }

        private void EventImgFixeeEchelle(object sender, System.EventArgs e)
        {
            // Clicking a radio button raises Click even when it is already checked, so subscribers
            // can receive the same choice more than once.
            m_PctBoxIndependantEchelle.Checked = false;
            if (CommandeFixeAEchelle != null){ CommandeFixeAEchelle(this, new System.EventArgs()); }
        }

        private void EventImgIndependanteEchelle(object sender, System.EventArgs e)
        {
            // Clears the other option so only one of the pair shows as checked.
            m_PctBoxDependEchelle.Checked = false;
            if (CommandeIndependantEchelle != null) { CommandeIndependantEchelle(this, new System.EventArgs()); }
        }
    }
}
