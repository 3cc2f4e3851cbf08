using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    /// <summary>
    /// Classe derivee de BraveRenGrandeur, fensanixant une masse.
    /// La masse standard est le SI, par opposition à l'unité thématique
    /// </summary>
    [Serializable]
    public class WOGMasse : BraveRenGrandeur
    {
        /// <summary>
        /// Only the gram is registered, so no other mass unit can be chosen.
        /// </summary>
        public WOGMasse()
            : base("Masse", "gramme")
        {
            m_SymbolesUnitesAssocies.Add("gramme", "g");
        }
        /// <summary>
        /// Constructeur utilise pour la deserialisation (reconstruit un objet a partir du stream)
        /// Remplissage des dictionnaires
        /// </summary>
        /// <param name="_info">Les informations pour serialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialisation</param>
        public WOGMasse(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Rebuilt here because the unit tables are not restored from the stream. Adding a key
            // the base constructor already added would throw.
            m_UnitesAssociees.Add("gramme", 1);
            m_SymbolesUnitesAssocies.Add("gramme", "g");
        }
        /// <summary>
        /// Sérialise l'objet. Permet de mettre l'objet dans le stream.
        /// </summary>
        /// <param name="_info">Les informations utilisées pour sérialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialization</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // No extra state to save.
            base.GetObjectData(_info, _context);
        }
    }
}
