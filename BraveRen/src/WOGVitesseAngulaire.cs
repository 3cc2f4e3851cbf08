/*
 * Defines angular velocity with radian per second (rad/s) as its only unit, the same name given as
 * base unit to the base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGVitesseAngulaire : BraveRenGrandeur
    {
        public WOGVitesseAngulaire()
            : base("Vitesse angulaire", "radian par seconde")
        {
            m_SymbolesUnitesAssocies.Add("radian par seconde", "rad/s");
        }

        //Deserialization constructor from ISerializable interface
        public WOGVitesseAngulaire(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // On deserialization the base unit is added with factor 1 along with its symbol,
            // whereas the default constructor sets only the symbol.
            m_UnitesAssociees.Add("radian par seconde", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("radian par seconde", "rad/s");

        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
