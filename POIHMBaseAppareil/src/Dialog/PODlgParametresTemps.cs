using POParametres;
using POIHMBaseAppareil;

namespace POIHMBaseAppareil.Dialog
{
    /// <summary>
    /// Base dialog for time parameters. It holds a POTempsParametres that callers read back through
    /// TpsParametres.
    /// </summary>
    public class PODlgParametresTemps : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This constructor leaves m_TpsParametres null until the TpsParametres property is set.
        /// </summary>
        public PODlgParametresTemps()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructeur à partir de paramètres temporels donnés
        /// </summary>
        /// <param name="_param">paramètres temporels (création de paramètres par défaut si null)</param>
        public PODlgParametresTemps(POTempsParametres  _param)
        {

            // A null argument is replaced by default parameters, so TpsParametres is never null
            // after this constructor.
            if (_param == null)
            {
                m_TpsParametres = new POTempsParametres();
            }
            else
            {
                m_TpsParametres = _param;
            }
        }

        

        protected POTempsParametres m_TpsParametres;
        public POTempsParametres TpsParametres 
        { 
            get
            {
                return m_TpsParametres;
            }
            // The setter accepts null as given; no default is substituted here, unlike in the
            // constructor.
            set
            {
                m_TpsParametres = value;
            }
        }



        /// <summary>
        /// Abandonne les ressources utilisées.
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
        }


    }
}
