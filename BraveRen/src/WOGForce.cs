/*
 * Defines force with the newton (N) as its only unit; the deserialization constructor adds the
 * unit with factor 1 and its symbol, while the default one adds only the symbol.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGForce : BraveRenGrandeur
    {
        public WOGForce()
            : base("Force", "newton")
        {
            m_SymbolesUnitesAssocies.Add("newton", "N");
        }

        //Deserialization constructor from ISerializable interface
        public WOGForce(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Factor 1 leaves a value in newtons unchanged.
            m_UnitesAssociees.Add("newton", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("newton", "N");

        }
        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
