/*
 * Defines energy with joule as its base unit plus a second unit keyed watt par heure, registering
 * factors and symbols for both when built fresh or deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGEnergie : BraveRenGrandeur
    {
        public WOGEnergie()
            : base("Energie", "joule")
        {
            m_SymbolesUnitesAssocies.Add("joule", "J");
            // This factor multiplies a value in joules: 7200 J times 1/3600 gives 2 in this unit,
            // written W/h.
            m_UnitesAssociees.Add("watt par heure", 1.0 / 3600.0);
            m_SymbolesUnitesAssocies.Add("watt par heure", "W/h");
        }

        //Deserialization constructor from ISerializable interface
        public WOGEnergie(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Same units and factors as in the default constructor.
            m_UnitesAssociees.Add("joule", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("joule", "J");
            m_UnitesAssociees.Add("watt par heure", 1.0 / 3600.0);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("watt par heure", "W/h");

        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
