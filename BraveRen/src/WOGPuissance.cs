/*
 * Defines power with the watt (W) as its single unit; both constructors add its symbol, and only
 * the deserialization constructor also adds the unit with factor 1.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGPuissance : BraveRenGrandeur
    {
        public WOGPuissance()
            : base("Puissance", "watt")
        {
            m_SymbolesUnitesAssocies.Add("watt", "W");
        }

        //Deserialization constructor from ISerializable interface
        public WOGPuissance(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Factor 1 leaves a value in watts unchanged, so the base unit converts to itself.
            m_UnitesAssociees.Add("watt", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("watt", "W");

        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
