/*
 * Joins a license key typed in four boxes of five characters, moving focus to the next box as each
 * fills, and on OK accepts it only if the joined text is 20 characters long, then exposes it
 * through Cle.
 */
using System;
using System.Windows.Forms;
using Fensanix.AfficheGraphe.OutilsGraphe;
using AlvaTec;
namespace Fensanix.Dialogues
{
    public partial class PODlgEntreCleLicence : Form
    {
        public PODlgEntreCleLicence()
        {
            InitializeComponent();
        }

        #region Accesseurs
        public string Cle
        {
            get { return m_Cle; }
            set { m_Cle = value; }
        }
        #endregion

        #region Variables
        /// <summary>
        /// Stays "" after Cancel or a rejected key unless a caller sets Cle.
        /// </summary>
        private string m_Cle = "";
        #endregion

        private void TextBoxGrp1_TextChanged(object sender, EventArgs e)
        {
            if(TextBoxGrp1.Text.Length == 5)
            {
                TextBoxGrp2.Focus();
            }
        }

        private void TextBoxGrp2_TextChanged(object sender, EventArgs e)
        {
            if (TextBoxGrp2.Text.Length == 5)
            {
                TextBoxGrp3.Focus();
            }
        }

        private void TextBoxGrp3_TextChanged(object sender, EventArgs e)
        {
            if (TextBoxGrp3.Text.Length == 5)
            {
                TextBoxGrp4.Focus();
            }
        }

        /// <summary>
        /// The last box moves focus to OK rather than accepting, so the user still confirms.
        /// </summary>
        private void EventTxt4Changed(object _sender, EventArgs _args)
        {
            if (TextBoxGrp4.Text.Length == 5)
            {
                m_BtnOK.Focus();
            }
        }

        /// <summary>
        /// Boxes join without separators, so 5+5+5+4 gives 19 and the key is rejected, cleared and
        /// the dialog stays open. Only a full 20 sets DialogResult.OK, which closes the modal
        /// dialog.
        /// </summary>
        private void EventBtnOkClic(object _sender, EventArgs _args)
        {
            m_Cle = TextBoxGrp1.Text + TextBoxGrp2.Text + TextBoxGrp3.Text + TextBoxGrp4.Text;
            // Check code length:
            if(m_Cle.Length != 20)
            {
                MessageBox.Show("La longueur du code n'est pas valide", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TextBoxGrp1.Focus();
                m_Cle = "";
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
