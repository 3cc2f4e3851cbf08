    /*
     * A WinForms user control that serves as the base for views showing the series of a document.
     * Its virtual hooks for creating and removing series, updating and displaying measures,
     * starting and ending acquisition, and printing are empty here, so a subclass overrides only
     * the ones it needs. Parametres reads through RetourneParametres and writes through
     * AffecteParametres, so subclasses can build or intercept view settings.
     * EventModificationDonnees has an event-handler signature and marks the document as modified.
     */
    #region références

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using System.Drawing.Printing;

    using PODonnees;
    using POParametres;

    #endregion

namespace Fensanix.Interfaces
{
    public class POInterfaceAffichageDonnees : UserControl
    {
    #region Fields

        protected string    m_Nom = "";
        protected PODocument m_Document;
        /// <summary>
        /// Starts at -1 and changes only when IndexOnglet is set.
        /// </summary>
        protected int m_IndexOnglet = -1;
        private E_TypeVue m_TypeVue;

        protected POInterfaceVueParametres m_ParametresVue;
        
    #endregion

    #region Constructeurs - Destructeur
        
        public POInterfaceAffichageDonnees()

        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor leaves the document null, so EventModificationDonnees does
        /// nothing until Document is assigned.
        /// </summary>
        public POInterfaceAffichageDonnees(PODocument _document)
        {
            m_Document = _document;

            InitializeComponent();
        }

    #endregion

    #region Accesseurs

        public string Nom
        {
            get { return m_Nom; }
            set { m_Nom = value; }
        }

        public PODocument Document
        {
            get { return m_Document; }
            set { m_Document = value; }
        }

        protected E_TypeVue TypeVue
        {
            get { return m_TypeVue; }
            set { m_TypeVue = value; }
        }

        public int IndexOnglet
        {
            get { return m_IndexOnglet; }
            set { m_IndexOnglet = value; }
        }

    
        public POInterfaceVueParametres Parametres
        { 
            // The base RetourneParametres returns null, so this getter yields null even after a
            // set, unless a subclass overrides it.
            get { return RetourneParametres(); }
            set { AffecteParametres(value); }
        }


    #endregion

    #region Methodes

        public virtual void CreerSerie(POSerie _serie, POBoutonParametres _param, bool _ouvertureFichier)
        {
        }


        public virtual void SupprimerSerie(POSerie _serie)
        {
        }

		public virtual void MetAJourMesures(List<POSerie> _series)
		{
		}
		public virtual void AfficheMesures(List<POSerie> _series)
		{
		}

		public virtual void CommenceAcquisition(List<POSerie> _series, bool _acquisitionTemporelle)
		{
		}

		public virtual void ParametresSerieModifies(POSerie _serie)
		{
		}

		public virtual void FinAcquisition(bool _acquisitionTemporelle)
		{
		}

		public virtual void Imprimer(PrintPageEventArgs _args)
		{
		}

        protected virtual POInterfaceVueParametres RetourneParametres()
        {
            return null;
        }

        protected virtual void AffecteParametres(POInterfaceVueParametres _param)
        {
            // Only stores the reference; no view state is updated here.
            m_ParametresVue = _param;
        }

        protected void EventModificationDonnees(object _sender, EventArgs _args)
        {
            // With no document attached, the handler silently ignores the change.
            if(m_Document != null)
            {
                m_Document.Modifie = true;
            }
        }


    #endregion

    #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enables double buffering and font-based autoscaling, with layout suspended during setup.
        /// </summary>
        private void InitializeComponent()
        {
        	this.SuspendLayout();
            // 
            // POInterfaceAffichageDonnees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "POInterfaceAffichageDonnees";
        	this.ResumeLayout(false);
        }

        private IContainer components;

    #endregion 
    }
}
