using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    /// <summary>
    /// Classe derivee de BraveRenGrandeur, fensanixant une quantite de matiere.
    /// La quantite de matiere standard est la mole
    /// </summary>
    [Serializable]
    public class WOGQuantiteMatiere : BraveRenGrandeur
    {
        /// <summary>
        /// Only the mole is registered, so no other unit of amount of substance can be chosen.
        /// </summary>
        public WOGQuantiteMatiere()
            : base("Quantité de matière", "mole")
        {
            m_SymbolesUnitesAssocies.Add("mole", "mol");
        }
        /// <summary>
        /// Constructeur utilise pour la deserialisation (reconstruit un objet a partir du stream)
        /// Remplissage des dictionnaires
        /// </summary>
        /// <param name="_info">Les informations pour serialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialisation</param>
        public WOGQuantiteMatiere(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Rebuilt here because the unit tables are not restored from the stream. Adding a key
            // the base constructor already added would throw.
            m_UnitesAssociees.Add("mole", 1);
            m_SymbolesUnitesAssocies.Add("mole", "mol");
            // Files saved before hold the name "Quantité matière", which is no catalogue key.
            m_NomGrandeur = "Quantité de matière";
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
