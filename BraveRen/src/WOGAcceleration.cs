/*
 * Defines acceleration, with metre per second squared as its base unit, and registers that unit's
 * symbol m/s² whether the object is built fresh or deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGAcceleration : BraveRenGrandeur
    {
        public WOGAcceleration()
            : base("Accélération", "mètre par seconde au carré")
        {
            m_SymbolesUnitesAssocies.Add("mètre par seconde au carré", "m/s²");
        }

        //Deserialization constructor from ISerializable interface
        public WOGAcceleration(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // The deserialization path adds the base unit with factor 1 itself before its symbol,
            // which the default constructor does not do.
            m_UnitesAssociees.Add("mètre par seconde au carré", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("mètre par seconde au carré", "m/s²");
        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
