/*
 * Defines concentration with the gram per litre as its only unit, registering the g/L symbol in
 * the default constructor and, on deserialization, the unit with factor 1 and its symbol.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGConcentration : BraveRenGrandeur
    {
        public WOGConcentration() : base("Concentration", "gramme par litre") 
        {
            m_SymbolesUnitesAssocies.Add("gramme par litre", "g/L");
        }

        //Deserialization constructor from ISerializable interface
        public WOGConcentration(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Factor 1 leaves a value in the base unit unchanged.
            m_UnitesAssociees.Add("gramme par litre", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("gramme par litre", "g/L");
        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
