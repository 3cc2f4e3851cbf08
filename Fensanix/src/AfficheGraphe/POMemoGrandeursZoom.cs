using System.Windows.Forms;


using DaltaTec;
using AlvaTec;

namespace Fensanix.AfficheGraphe
{
	/// <summary> La classe conservant les valeurs d'affichages souhaités pour les axes des grandeurs.	</summary>
	class POMemoGrandeursZoom
	{																										   
        /// <summary> Les échelles décrites dans le système de coordonnées de la vue. </summary>
        public POPointDouble EchelleGaucheGrandeurMin { get { return m_EchelleGaucheGrandeurMin; } set { m_EchelleGaucheGrandeurMin = value; } }
        /// <summary>
        /// Each bound is a POPointDouble and not a single number, so one stored value can carry
        /// both coordinates of the view.
        /// </summary>
        public POPointDouble EchelleGaucheGrandeurMax { get { return m_EchelleGaucheGrandeurMax; } set { m_EchelleGaucheGrandeurMax = value; } }
        public POPointDouble EchelleDroiteGrandeurMin { get { return m_EchelleDroiteGrandeurMin; } set { m_EchelleDroiteGrandeurMin = value; } }
        public POPointDouble EchelleDroiteGrandeurMax { get { return m_EchelleDroiteGrandeurMax; } set { m_EchelleDroiteGrandeurMax = value; } }

        /// <summary>
        /// This class is not marked Serializable, so these zoom bounds are kept only in memory and
        /// are not saved with the settings.
        /// </summary>
        private POPointDouble m_EchelleGaucheGrandeurMin;
        private POPointDouble m_EchelleGaucheGrandeurMax;
        private POPointDouble m_EchelleDroiteGrandeurMin;
        private POPointDouble m_EchelleDroiteGrandeurMax;        

        /// <summary> Constructeur de la classe. </summary>
        /// <param name="_gaucheMin"> Le minimum de l'échelle gauche. </param>
        /// <param name="_gaucheMax"> Le maximum de l'échelle gauche. </param>
        /// <param name="_droiteMin"> Le minimum de l'échelle droite. </param>
        /// <param name="_droiteMax"> Le maximum de l'échelle droite. </param>
        #region Constructeur
        public POMemoGrandeursZoom(POPointDouble _gaucheMin, POPointDouble _gaucheMax, POPointDouble _droiteMin, POPointDouble _droiteMax)
        {
            // The constructor stores the four values in the order given and does not check that a
            // minimum is below its maximum.
            m_EchelleGaucheGrandeurMin = _gaucheMin;
            m_EchelleGaucheGrandeurMax = _gaucheMax;
            m_EchelleDroiteGrandeurMin = _droiteMin;
            m_EchelleDroiteGrandeurMax = _droiteMax;
        }
        #endregion
	}
}
