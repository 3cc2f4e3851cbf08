/*
 * Defines the quantity named Conductance, measured in siemens (S), its single unit;
 * deserialization adds the unit with factor 1 alongside the symbol that the default constructor
 * sets.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGConductivite : BraveRenGrandeur
    {
        public WOGConductivite()
            : base("Conductance", "siemens")
        {
            m_SymbolesUnitesAssocies.Add("siemens", "S");
        }

        //Deserialization constructor from ISerializable interface
        public WOGConductivite(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // The unit and its symbol use the key siemens, the base unit name given by the default
            // constructor.
            m_UnitesAssociees.Add("siemens", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("siemens", "S");
        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
