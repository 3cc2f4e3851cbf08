/*
 * Defines the angle quantity with radian as its base unit and degree as a second unit, each paired
 * with its symbol, in both construction paths.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGAngle : BraveRenGrandeur
    {
        public WOGAngle()
            : base("Angle", "radian")
        {
            m_SymbolesUnitesAssocies.Add("radian", "rad");
            // Factors multiply a value in radians: 3.14159 rad times 57.29577951 gives about 180°.
            m_UnitesAssociees.Add("degré", 57.29577951);
            m_SymbolesUnitesAssocies.Add("degré","°");
        }

        //Deserialization constructor from ISerializable interface
        public WOGAngle(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // After deserialization both units and their symbols are added again, with the same
            // factors as in the default constructor.
            m_UnitesAssociees.Add("radian", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("radian", "rad");
            m_UnitesAssociees.Add("degré", 57.29577951);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("degré", "°");

        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
