using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace POIHMBaseAppareil
{
    /// <summary>
    /// Elément affiché dans la bande d'un appareil : un emplacement (vide) relié à la console.
    /// Base des contrôles de capteurs, qui complètent dans leur concepteur le bouton de l'élément
    /// et l'image de liaison créés ici.
    /// </summary>
    public class POElementControl : UserControl
    {
        #region Attributs

        /// <summary>
        /// Contrôle de l'appareil auquel l'élément appartient (null pour le constructeur du concepteur)
        /// </summary>
        protected POAppareilControl m_AppareilControl;

        /// <summary>
        /// Vrai une fois le contrôle chargé (évènement Load)
        /// </summary>
        protected bool m_Loaded;

        /// <summary>
        /// Vrai pour le premier élément de la bande (connexion 0)
        /// </summary>
        protected bool m_Premier;

        #endregion

        #region Composants

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Button m_BtnElement;
        protected System.Windows.Forms.PictureBox m_PictureLiaison;
        protected System.Windows.Forms.ToolTip m_ToolTipBtnElement;

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POElementControl));
            this.m_BtnElement = new System.Windows.Forms.Button();
            this.m_PictureLiaison = new System.Windows.Forms.PictureBox();
            this.m_ToolTipBtnElement = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnElement
            // 
            this.m_BtnElement.Location = new System.Drawing.Point(15, 13);
            this.m_BtnElement.Name = "m_BtnElement";
            this.m_BtnElement.Size = new System.Drawing.Size(30, 45);
            this.m_BtnElement.TabIndex = 0;
            this.m_BtnElement.UseVisualStyleBackColor = true;
            this.m_BtnElement.Visible = false;
            // 
            // m_PictureLiaison
            // 
            this.m_PictureLiaison.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureLiaison.Image")));
            this.m_PictureLiaison.Location = new System.Drawing.Point(0, 80);
            this.m_PictureLiaison.Name = "m_PictureLiaison";
            this.m_PictureLiaison.Size = new System.Drawing.Size(60, 4);
            this.m_PictureLiaison.TabIndex = 1;
            this.m_PictureLiaison.TabStop = false;
            // 
            // m_ToolTipBtnElement
            // 
            this.m_ToolTipBtnElement.IsBalloon = true;
            // 
            // POElementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_BtnElement);
            this.Controls.Add(this.m_PictureLiaison);
            this.DoubleBuffered = true;
            this.Name = "POElementControl";
            this.Size = new System.Drawing.Size(60, 84);
            this.Load += new System.EventHandler(this.EventLoadElement);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Elément (vide ou capteur) de la bande d'un appareil
        /// </summary>
        /// <param name="_appareil">Contrôle de l'appareil qui affiche l'élément</param>
        public POElementControl(POAppareilControl _appareil)
        {
            m_AppareilControl = _appareil;
            InitializeComponent();
        }

        /// <summary>
        /// Constructeur du concepteur
        /// </summary>
        /// <param name="_container">Conteneur du composant</param>
        public POElementControl(IContainer _container)
        {
            InitializeComponent();
        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// Premier élément de la bande : la liaison vers la console part de son milieu
        /// </summary>
        public bool Premier
        {
            set
            {
                m_Premier = value;
                m_PictureLiaison.Left = m_Premier ? Width / 2 : 0;
                m_PictureLiaison.Width = m_Premier ? Width - Width / 2 : Width;
            }
        }

        /// <summary>
        /// Vrai si l'élément prend une place dans la bande (ReplaceCapteurs)
        /// </summary>
        public virtual bool Affiche
        {
            get { return true; }
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Marque le contrôle comme chargé
        /// </summary>
        private void EventLoadElement(object _sender, EventArgs _e)
        {
            m_Loaded = true;
        }

        #endregion
    }
}
