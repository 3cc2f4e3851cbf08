/*
 * Shows a small window with one button, "Arrêter tout de suite", while an acquisition runs. The
 * title-bar control box is hidden, and the button is also the accept button, so clicking it or
 * pressing Enter ends the dialog.
 */
using System;
using System.Windows.Forms;

namespace Fensanix.Dialogues
{
    public class PODlgArreteAcquisitionBoucle : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_BtnArret;

        public PODlgArreteAcquisitionBoucle()
        {
            InitializeComponent();
        }

        private void EventBtnArretClic(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form, so the caller's ShowDialog returns OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        /// <param name="disposing">vrai pour libérer les ressources managées, sinon faux.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BtnArret = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_BtnArret
            // 
            this.m_BtnArret.Location = new System.Drawing.Point(12, 12);
            this.m_BtnArret.Name = "m_BtnArret";
            this.m_BtnArret.Size = new System.Drawing.Size(137, 23);
            this.m_BtnArret.TabIndex = 0;
            this.m_BtnArret.Text = "Arrêter tout de suite";
            this.m_BtnArret.UseVisualStyleBackColor = true;
            this.m_BtnArret.Click += new System.EventHandler(this.EventBtnArretClic);
            // 
            // PODlgArreteAcquisitionBoucle
            // 
            this.AcceptButton = this.m_BtnArret;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(165, 49);
            this.ControlBox = false;
            this.Controls.Add(this.m_BtnArret);
            this.Name = "PODlgArreteAcquisitionBoucle";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Acquisition en cours";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
