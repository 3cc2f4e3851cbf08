using System;
using System.Runtime.Serialization;

namespace BraveRen
{
    [Serializable()]
    public class WOGPression : BraveRenGrandeur
    {
        public WOGPression()
            : base("Pression", "pascal")
        {
            m_SymbolesUnitesAssocies.Add("pascal", "Pa");
            // Factors multiply a value in pascals: 100000 Pa times 1e-5 gives 1 here.
            m_UnitesAssociees.Add("bar", 1e-5);
            m_SymbolesUnitesAssocies.Add("bar", "bar");
            m_UnitesAssociees.Add("mètre de mercure", 7.5006376e-6);
            m_SymbolesUnitesAssocies.Add("mètre de mercure", "mHg");
        }

        //Deserialization constructor from ISerializable interface
        public WOGPression(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_UnitesAssociees.Add("pascal", 1);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("pascal", "Pa");
            m_UnitesAssociees.Add("bar", 1e-5);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("bar", "bar");
            m_UnitesAssociees.Add("mètre de mercure", 7.5006376e-6);//Rétro-compatibilité
            m_SymbolesUnitesAssocies.Add("mètre de mercure", "mHg");
            // Files saved with the old bar factor (1e-6) hold a coefficient ten times too small.
            if (NomUnite == "bar")
                CalculeCoefficient();
        }

        //Implementation de ISerializable
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
}
