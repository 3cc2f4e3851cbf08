using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    /// <summary>
    /// Classe derivee de BraveRenGrandeur, fensanixant une grandeur arbitaire. Cette grandeur
    /// n'a qu'une unite, un prefixe sera due pour ajuster l'ordre de grandeur de la mesure.
    /// </summary>
    [Serializable]
    public class WOGArbitraire : BraveRenGrandeur
    {
        /// <summary>
        /// Every unit here has factor 1, so converting between them changes only the symbol, not
        /// the value.
        /// </summary>
        public WOGArbitraire()
            : base("Grandeur arbitraire", "unité arbitraire")
        {
            // The base constructor is expected to register the factor for "unité arbitraire",
            // because only its symbol is added here. The deserialisation constructor adds the
            // factor itself.
            m_SymbolesUnitesAssocies.Add("unité arbitraire", "u.a.");
            m_UnitesAssociees.Add("aucune", 1);
            m_SymbolesUnitesAssocies.Add("aucune", "");
            m_UnitesAssociees.Add("ppm", 1);
            m_SymbolesUnitesAssocies.Add("ppm", "ppm");
            m_UnitesAssociees.Add("pourcent", 1);
            m_SymbolesUnitesAssocies.Add("pourcent", "%");
        }
        /// <summary>
        /// Constructeur utilise pour la deserialisation (reconstruit un objet a partir du stream)
        /// Remplissage des dictionnaires
        /// </summary>
        /// <param name="_info">Les informations pour serialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialisation</param>
        public WOGArbitraire(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // The dictionaries are not taken from the stream, so they are rebuilt with the same
            // entries as in the default constructor.
            m_UnitesAssociees.Add("unité arbitraire", 1);

            m_SymbolesUnitesAssocies.Add("unité arbitraire", "u.a.");
            m_UnitesAssociees.Add("aucune", 1);

            m_SymbolesUnitesAssocies.Add("aucune", "");
            m_UnitesAssociees.Add("ppm", 1);

            m_SymbolesUnitesAssocies.Add("ppm", "ppm");
            m_UnitesAssociees.Add("pourcent", 1);

            m_SymbolesUnitesAssocies.Add("pourcent", "%");
        }
        /// <summary>
        /// Sérialise l'objet. Permet de mettre l'objet dans le stream.
        /// </summary>
        /// <param name="_info">Les informations utilisées pour sérialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialization</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // Adds no fields of its own; the unit tables are rebuilt on deserialisation.
            base.GetObjectData(_info, _context);
        }
      
    }
}
