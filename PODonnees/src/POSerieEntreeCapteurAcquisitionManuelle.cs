/*
 * Keeps the manual-acquisition settings of a sensor-input series: automatic mode,
 * automatic-acquisition flag and step value. Construction, loading and AffecteParametres all go
 * through the same setter. RetourneParametres rebuilds the matching parameter object, and
 * GetObjectData saves it under its own key so that loading can replay it.
 */
using System;
using DaltaTec;
using System.Runtime.Serialization;
using POParametres;
using BraveRen;

namespace PODonnees
{
    [Serializable()]
    public class POSerieEntreeCapteurAcquisitionManuelle:POSerieEntreeCapteur
    {
        POParametres.E_ModeAutomatique m_ModeAutomatique = E_ModeAutomatique.AbsoluPlus;

        bool m_AcquisitionAutomatique;

        double m_ValeurPas;

        public POSerieEntreeCapteurAcquisitionManuelle(POAcquisitionManuelleParametres _param)
            :base(_param.ParametresEntree)
        {
            AffecteParametres(_param);
        }

        public POSerieEntreeCapteurAcquisitionManuelle(SerializationInfo _info, StreamingContext _context):base(_info,_context)
        {
            POAcquisitionManuelleParametres param = (POAcquisitionManuelleParametres)_info.GetValue("ParametresAcquisition", typeof(POAcquisitionManuelleParametres));
            AffecteParametres(param);
        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("ParametresAcquisition", Parametres, typeof(POAcquisitionManuelleParametres));
        }

        public override void AffecteParametres(POBoutonParametres _param)
        {
            POAcquisitionManuelleParametres param = _param as POAcquisitionManuelleParametres;
            // Any other parameter type is ignored without error, leaving the series unchanged.
            if(param == null) return;
            // The input's grandeur is applied first and then replaced by the manual grandeur
            // below, so GrandeurChange is raised twice.
            base.AffecteParametres(param.ParametresEntree);
            
            m_ModeAutomatique = param.ModeAutomatique;
            m_AcquisitionAutomatique = param.AcquisitionAutomatique;
            m_ValeurPas = param.ValeurPas;
            Grandeur = param.Grandeur;
        }

        public override POBoutonParametres RetourneParametres()
        {
            POAcquisitionManuelleParametres buffer = new POAcquisitionManuelleParametres();
            // Name and bounds are not copied here; the base class saves them under its own keys.
            buffer.ParametresEntree = ParametresEntree;
            buffer.ModeAutomatique = m_ModeAutomatique;
            buffer.AcquisitionAutomatique = m_AcquisitionAutomatique;
            buffer.ValeurPas = m_ValeurPas;
            buffer.Grandeur = Grandeur;
            return buffer;
        }
    }
}
