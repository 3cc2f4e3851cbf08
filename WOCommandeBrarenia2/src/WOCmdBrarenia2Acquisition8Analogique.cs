/*
 * Builds the 8-byte frame 0x6A for an acquisition of at most 500 points, turning the requested
 * interval into a FRAC and DIV pair. Input numbers are not written into this frame. The
 * constructor checks its arguments first, then encodes the points, FRAC and DIV low byte first,
 * and finally stores the interval that FRAC times DIV gives back.
 */
using System;
using System.Collections.Generic;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2Acquisition8Analogique : WOCmdBrarenia2Acquisition
    {
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="t_station"></param>
        /// <param name="_entrees">Tableau des entrées</param>
        /// <param name="_nbMesures"></param>
        /// <param name="_intervalle"></param>
        public WOCmdBrarenia2Acquisition8Analogique(BraveRen.BraveRenStation t_station, List<BraveRen.WOEntreeCapteur> _entrees, int _nbMesures, double _intervalle)
            : base(_entrees, _nbMesures, _intervalle)
        {
            if (_intervalle < 10)
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieur ou égale à 10µs");
            if (_intervalle > 21840 * 10000 )
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 21480000000µs");
            if (_nbMesures > 500 )
                throw new BraveRen.WOExceptionValidationAcquisition("Le nombre de points ne doit pas dépasser 500 ");


            int t_Frac = 0;
            int t_Div = 0;
            int t_Ratio = 1;

            // Up to 21840 µs the interval goes straight into FRAC with DIV 1, e.g. 150 gives FRAC
            // 150 and DIV 1.
            if ((_intervalle >= 10) && (_intervalle <= 21840))
            {
                t_Frac = Convert.ToInt32(_intervalle);
                t_Div = 1;
            }
            else
            {
                // Longer intervals use FRAC equal to interval/20000 rounded, with a floor of 5,
                // and DIV equal to interval/FRAC rounded. For example, 1,000,000 gives FRAC 50 and
                // DIV 20000, and 30,000 gives 1.5, which rounds to even 2, is raised to 5, and
                // yields DIV 6000.
                t_Frac = Convert.ToInt32(_intervalle / (4 * 5000));
                if (t_Frac < 6) t_Frac = 5;
                t_Div = Convert.ToInt32(_intervalle / t_Frac);
            }
            // Construction de la commande binaire
            byte[] t_TabTEMPSMESURE = WOUtilBrarenia2.ConvertIntToByteArray(_nbMesures, 2);
            byte[] t_TabFRAC = WOUtilBrarenia2.ConvertIntToByteArray(t_Frac, 2);
            byte[] t_TabDiv = WOUtilBrarenia2.ConvertIntToByteArray(t_Div, 3);

            m_CommandeByte = new byte[8];
            m_CommandeByte[0] = 0x6A;

            m_CommandeByte[1] = t_TabTEMPSMESURE[0];
            m_CommandeByte[2] = t_TabTEMPSMESURE[1];
            m_CommandeByte[3] = t_TabFRAC[0];
            m_CommandeByte[4] = t_TabFRAC[1];
            m_CommandeByte[5] = t_TabDiv[0];
            m_CommandeByte[6] = t_TabDiv[1];
            m_CommandeByte[7] = t_TabDiv[2];
            // Rounding can move the stored interval away from the request: 50,001 gives FRAC 5 and
            // DIV 10000, so 50,000 is stored. The ratio is always 1 here.
            m_IntervalleMesure = (t_Frac * t_Div) / t_Ratio;
        }
        #endregion
    }
}
