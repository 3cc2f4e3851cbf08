using System;
using System.ComponentModel;
using BraveRen;

namespace POIHMBaseAppareil
{
    /// <summary> Fonctionnement du label-bouton représentant un capteur double entrée.
    /// </summary>
    public partial class POCapteurDoubleEntreeControl : POCapteurControl
    {
        /// <summary> Constructeur à partir d'un appareil.
        /// </summary>
        /// <param name="_appareil">L'appareil contenant l'automate pour le fonctionnement.
        /// </param>
        public POCapteurDoubleEntreeControl(POAppareilControl _appareil)
            : base(_appareil)
        {
            InitializeComponent();
        }

        /// <summary> Constructeur du design.
        /// </summary>
        /// <param name="_container">Le container du composant.
        /// </param>
        public POCapteurDoubleEntreeControl(IContainer _container)
            : base(_container)
        {
            _container.Add(this);
            InitializeComponent();
        }

        /// <summary> Association d'un capteur au composant.
        /// </summary>
        /// <param name="_capteur">Le capteur à associer.
        /// \note obligatoirement du bon type.
        /// </param>
        /// \warning un capteur doublentrée doit être fourni à cette méthode.
        public override void SetCapteur(BraveRenCapteur _capteur)
        {
            if (_capteur == null)
            {
                throw new ArgumentNullException();
            }

            // Checked before base.SetCapteur, so a sensor without exactly two inputs is never
            // stored; the click handler indexes Entrees[0] and Entrees[1].
            if (_capteur.Entrees.Length != 2)
            {
                throw new ArgumentOutOfRangeException();
            }

            base.SetCapteur(_capteur);
            // The switch button is made visible only once a valid two-input sensor is set.
            m_BtnChangeEntree.Visible = true;
        }

        /// <summary> Mise à jour de l'entrée active.
        /// </summary>
        /// <param name="_entree">La nouvelle entrée active.
        /// </param>
        protected override void SetEntreeActive(WOEntreeCapteur _entree)
        {
            base.SetEntreeActive(_entree);

            // Casting to object compares references, bypassing any overloaded == on the input
            // type. Any input other than the first, null included, shows the minus icon.
            if ((object)_entree == (object)m_Capteur.Entrees[0])
            {
                m_BtnChangeEntree.Image = Resource1.Btn_entreePlus;
            }
            else
            {
                m_BtnChangeEntree.Image = Resource1.Btn_entreeMoins;
            }
        }

        /// <summary> Change l'entrée de référence du capteur.
        /// </summary>
        /// <param name="_sender">Référence sur l'objet Bouton.
        /// </param>
        /// <param name="_e">Pas de donnée associée à l'évènement.
        /// </param>
        private void EventBtnChangeEntreeClick(object _sender, EventArgs _e)
        {
            // Toggles between the two inputs. An active input that is not the first, null
            // included, switches to the first.
            SetEntreeActive((object)m_EntreeActive ==
                            (object)m_Capteur.Entrees[0] ? m_Capteur.Entrees[1] : m_Capteur.Entrees[0]);
        }
    }
}
