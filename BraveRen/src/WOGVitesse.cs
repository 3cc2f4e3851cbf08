/*
 * Defines speed with metre per second as its base unit and kilometre per hour as a second unit,
 * each with its symbol, in both the default and the deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGVitesse : BraveRenGrandeur
    {
        public WOGVitesse() : base("Vitesse", "mètre par seconde") 
        {
            m_SymbolesUnitesAssocies.Add("mètre par seconde", "m/s");
            // Factors multiply a value in m/s: 10 m/s times 3.6 gives 36 km/h.
            m_UnitesAssociees.Add("kilomètre par heure", 3.6);
            m_SymbolesUnitesAssocies.Add("kilomètre par heure", "km/h");
        }

        //Deserialization constructor from ISerializable interface
        public WOGVitesse(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Deserialization adds the base unit with factor 1 explicitly, then repeats the km/h
            // entries.
            m_UnitesAssociees.Add("mètre par seconde", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("mètre par seconde", "m/s");
            m_UnitesAssociees.Add("kilomètre par heure", 3.6);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("kilomètre par heure", "km/h");
        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
