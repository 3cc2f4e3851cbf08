using System;

using System.Windows.Forms;

using System.Runtime.Serialization;

using AlvaTec;

using DaltaTec;
using PODonnees;

using Fensanix.Controles;
using Fensanix.Interfaces;
using Fensanix.AfficheGraphe;



namespace Fensanix
{
	/// <summary> 
	/// La classe conservant l'état de la vue.
	/// </summary>
	[Serializable]
	class POGrapheParametres : POInterfaceVueParametres
	{																							   
        /// <summary> Le modèle d'affichage de la vue. </summary>
        internal POAfficheGrapheParametres ParametresAffichage
            { get { return m_ParametresAffichage; }
              // This object is stored by reference and written out as is during serialization, so
              // its type must itself be serializable.
              set { m_ParametresAffichage = value; } }
        private POAfficheGrapheParametres m_ParametresAffichage;

        /// <summary> Les paramètres du titre de la vue. </summary>
        public POTitreGraphiqueParametres ParametresTitre
            { get { return m_ParametresTitre; }
              // A null title is written out as null and read back as null, so it survives a save
              // and load unchanged.
              set { m_ParametresTitre = value; } }
        POTitreGraphiqueParametres m_ParametresTitre;

        /// <summary> Constructeur de la classe.					</summary>
        /// <param name="_nom">	La désignation de la vue.			</param>
        /// <param name="_typeVue">Le type de la vue.				</param>
        /// <param name="_indexOnglet">L'index de l'onglet associé.	</param>
        #region Constructeur
        public POGrapheParametres(string _nom, E_TypeVue _typeVue, int _indexOnglet)
            : base (_nom, _typeVue, _indexOnglet)
        { }
        #endregion

        /// <summary> Constructeur de la classe pour la désérialisation. </summary>
        /// <param name="_info"> Les informations de la classe à désérialiser. </param>
        /// <param name="_context"> Le context de sérialisation. </param>
        #region Constructeur
        public POGrapheParametres(SerializationInfo _info, StreamingContext _context)
            :base(_info, _context)
        {
            // Each key read here must match a key written in GetObjectData, since GetValue throws
            // SerializationException when the key is absent from the stream.
            m_ParametresTitre     = (POTitreGraphiqueParametres)_info.GetValue("Titre", typeof(POTitreGraphiqueParametres));
            m_ParametresAffichage = (POAfficheGrapheParametres)_info.GetValue("Affichage", typeof(POAfficheGrapheParametres));
        }
        #endregion
      
        /// <summary> Sérialisation de la classe. </summary>
        /// <param name="_info"> Les informations de la classe à sérialiser. </param>
        /// <param name="_context"> Le context de sérialisation. </param>
        #region Sérialisation
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // The base data is written first, and the deserialization constructor hands the same
            // info to the base constructor, so both levels share one SerializationInfo and their
            // key names must not collide.
            base.GetObjectData(_info, _context);
            
            // Renaming "Titre" or "Affichage" breaks reading of settings already saved under the
            // old names.
            _info.AddValue("Titre"     , m_ParametresTitre    , typeof(POTitreGraphiqueParametres));
            _info.AddValue("Affichage" , m_ParametresAffichage, typeof(POAfficheGrapheParametres));
        }
        #endregion
	}
}
