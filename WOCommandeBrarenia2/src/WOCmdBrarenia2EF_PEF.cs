/*
 * Builds the 7-byte 0xD9 frame for a Front-input acquisition on inputs 0 to 3. The interval, given
 * in µs, is converted to ms and must lie between 1000 and 65000 ms. It is then split into a 2-byte
 * FRAC and a 1-byte DIV, written after the 2-byte point count and followed by the input number.
 */
using System;
using System.Collections.Generic;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2EF_PEF : WOCmdBrarenia2Acquisition
    {
        #region Constructeur
        public WOCmdBrarenia2EF_PEF(List<BraveRen.WOEntreeCapteur> _entrees, double _intervalleMesure,long _nombrePointsMesure) 
            : base(_entrees, Convert.ToInt32( _nombrePointsMesure), _intervalleMesure)
        {
            if ((_entrees[0].NumeroEntree > 3) || (_entrees[0].NumeroEntree < 0))
                throw new System.ArgumentException("Le numéro d'entrée est incorrect");
            double t_Intervalle = _intervalleMesure / 1000; // conversion en ms
            if (t_Intervalle > 65000)
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 65s");
            if (t_Intervalle < 1000)
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieur ou égal à 1s"); 
            
            int t_Frac = 0;
            int t_Div = 0;
            // Given the 1000 ms minimum, only exactly 1000 ms takes this branch, giving FRAC 1000
            // and DIV 1.
            if ((t_Intervalle >= 50) && (t_Intervalle <= 1000))
            {
                t_Frac = Convert.ToInt32(t_Intervalle);
                t_Div = 1;
            }
            else
            {
                // Otherwise FRAC is ms/65 rounded, with a floor of 50, and DIV is ms/FRAC rounded.
                // For example, 10,000 ms gives FRAC 154 and DIV 65, and 2000 ms gives FRAC 50 and
                // DIV 40.
                t_Frac = Convert.ToInt32(t_Intervalle / 65);
                if (t_Frac < 50) t_Frac = 50;
                t_Div = Convert.ToInt32(t_Intervalle / t_Frac);
            }

            byte[] t_TabTEMPSMESURE = WOUtilBrarenia2.ConvertIntToByteArray(Convert.ToInt32(_nombrePointsMesure), 2);
            byte[] t_TabFRAC = WOUtilBrarenia2.ConvertIntToByteArray(t_Frac, 2);
            
            m_CommandeByte = new byte[7];
            m_CommandeByte[0] = 0xD9;
            m_CommandeByte[1] = t_TabTEMPSMESURE[0];
            m_CommandeByte[2] = t_TabTEMPSMESURE[1];
            m_CommandeByte[3] = t_TabFRAC[0];
            m_CommandeByte[4] = t_TabFRAC[1];
            // Convert.ToByte throws OverflowException if DIV exceeds 255.
            m_CommandeByte[5] = Convert.ToByte(t_Div);
            m_CommandeByte[6] = Convert.ToByte(_entrees[0].NumeroEntree);

        }
        #endregion

    }
}
