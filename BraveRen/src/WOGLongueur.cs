using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    /// <summary>
    /// Classe derivee de BraveRenGrandeur, fensanixant une longueur.
    /// </summary>
    [Serializable]
    public class WOGLongueur : BraveRenGrandeur
    {
        /// <summary>
        /// Only the metre is registered, so no other length unit can be chosen.
        /// </summary>
        public WOGLongueur()
            : base("Longueur", "mètre")
        {
            m_SymbolesUnitesAssocies.Add("mètre", "m");
        }
        /// <summary>
        /// Constructeur utilise pour la deserialisation (reconstruit un objet a partir du stream)
        /// Remplissage des dictionnaires
        /// </summary>
        /// <param name="_info">Les informations pour serialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialisation</param>
        public WOGLongueur(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Rebuilt here because the unit tables are not restored from the stream. A duplicate
            // key would throw if the base constructor had already added it.
            m_UnitesAssociees.Add("mètre", 1);
            m_SymbolesUnitesAssocies.Add("mètre", "m");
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
