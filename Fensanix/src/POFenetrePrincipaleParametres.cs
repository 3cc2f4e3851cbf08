using System;

using System.Windows.Forms;

using System.Runtime.Serialization;

using AlvaTec;

using DaltaTec;

using Fensanix.Controles;
using Fensanix.Interfaces;
using Fensanix.AfficheGraphe;


namespace Fensanix
{
	/// <summary> La classe contenant les paramètres de configuration de la fenêtre principale de l'application.</summary>
	[Serializable]
	class POFenetrePrincipaleParametres : POVersionClasse
	{   /// <summary> Le pourcentage de la splitter de la fenêtre principale. </summary> 
        /// <summary>
        /// A byte holds 0 to 255, so values above 100 can be stored and nothing in this class
        /// limits the value to a percentage.
        /// </summary>
        public byte PourcentageSplitPanel { get { return m_PourcentageSplitPanel;  } set { m_PourcentageSplitPanel = value; } }
        /// <summary>
        /// Set to 70 so that a new window with no saved settings starts with the splitter at 70
        /// percent.
        /// </summary>
        private byte m_PourcentageSplitPanel = 70;

        /// <summary> Constructeur par défaut. </summary>
        #region Constructeur
        public POFenetrePrincipaleParametres()
        { }
        #endregion

        /// <summary> Constructeur de la classe pour la désérialisation. </summary>
        /// <param name="_info"> Les informations de la classe à désérialiser. </param>
        /// <param name="_context"> Le context de sérialisation. </param>
        #region Constructeur
        public POFenetrePrincipaleParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // GetByte throws when "PourcentageSplit" is missing from the stream, so the default of
            // 70 applies only to objects built with the parameterless constructor, never to
            // objects read back from data.
            m_PourcentageSplitPanel = _info.GetByte("PourcentageSplit");
        }
        #endregion

        /// <summary> Sérialisation de la classe. </summary>
        /// <param name="_info"> Les informations de la classe à sérialiser. </param>
        /// <param name="_context"> Le context de sérialisation. </param>
        #region Sérialisation
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            // The key must stay "PourcentageSplit" to match the read in the deserialization
            // constructor.
            _info.AddValue("PourcentageSplit"   , m_PourcentageSplitPanel);
        }
        #endregion
	}
}
