using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    /// <summary>
    /// Classe derivee de BraveRenGrandeur, fensanixant une tension electrique.
    /// </summary>
    [Serializable]
    public class WOGTensionElectrique : BraveRenGrandeur
    {
        /// <summary>
        /// Only the volt is registered, so no other voltage unit can be chosen.
        /// </summary>
        public WOGTensionElectrique()
            : base("Tension électrique", "volt")
        {
            m_SymbolesUnitesAssocies.Add("volt", "V");
        }
        /// <summary>
        /// Constructeur utilise pour la deserialisation (reconstruit un objet a partir du stream)
        /// Remplissage des dictionnaires
        /// </summary>
        /// <param name="_info">Les informations pour serialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialisation</param>
        public WOGTensionElectrique(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Rebuilt here because the unit tables are not restored from the stream. Adding a key
            // the base constructor already added would throw.
            m_UnitesAssociees.Add("volt", 1);
            m_SymbolesUnitesAssocies.Add("volt", "V");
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
