/*
 * Builds the 10-byte 0x6B frame for an acquisition that pairs one analog input with one Front
 * input. Only intervals from 1,000,000 µs to 218,400,000 µs are accepted, with fewer than 4000
 * points in total. FRAC and DIV are encoded as in the other acquisition frames, and the two input
 * numbers go last, analog first.
 */
using System;
using System.Collections.Generic;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2AcquisitionAnalogiqueETFront : WOCmdBrarenia2Acquisition
    {
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="t_station"></param>
        /// <param name="_entrees">Tableau des entrées</param>
        /// <param name="_nbMesures"></param>
        /// <param name="_intervalle"></param>
        public WOCmdBrarenia2AcquisitionAnalogiqueETFront(BraveRen.BraveRenStation t_station, List<BraveRen.WOEntreeCapteur> _entrees, int _nbMesures, double _intervalle)
            : base(_entrees, _nbMesures, _intervalle)
        {
            if (_intervalle < 1e06)
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieur à égale 1s");
            if (_intervalle > 21840 * 10000)
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 21480000000µs");

            // The product of points and input count must stay below 4000, e.g. 1999 points on two
            // inputs passes but 2000 does not.
            if ((_nbMesures * _entrees.Count) >= 4000)
            {
                int t;
                t = 4000;
                throw new BraveRen.WOExceptionValidationAcquisition("Le nombre de points par voie doit être inférieur à " + t.ToString());
            }

            // calcule des FRAC et DIV 
            int t_Frac = 0;
            int t_Div = 0;
            if ((_intervalle >= 5) && (_intervalle <= 21840))
            {
                t_Frac = Convert.ToInt32(_intervalle);
                t_Div = 1;
            }
            else
            {
                // With the 1,000,000 µs minimum, FRAC is at least 50 here, e.g. 1,000,000 gives
                // FRAC 50 and DIV 20000.
                t_Frac = Convert.ToInt32(_intervalle / (4 * 5000));
                if (t_Frac < 6) t_Frac = 5;
                t_Div = Convert.ToInt32(_intervalle / t_Frac);
            }
            // Construction de la commande binaire
            byte[] t_TabTEMPSMESURE = WOUtilBrarenia2.ConvertIntToByteArray(_nbMesures, 2);
            byte[] t_TabFRAC = WOUtilBrarenia2.ConvertIntToByteArray(t_Frac, 2);
            byte[] t_TabDiv = WOUtilBrarenia2.ConvertIntToByteArray(t_Div, 3);
            m_CommandeByte = new byte[10];
            m_CommandeByte[0] = 0x6B;
            // At least two entries are needed. When the first entry is of type Front, the two are
            // swapped so that the other entry lands in byte 8 and the Front one in byte 9.
            if (_entrees[0].TypeEntree == BraveRen.WOEntreeCapteur.E_TypeEntree.Front)
            {
                m_CommandeByte[8] = Convert.ToByte(_entrees[1].NumeroEntree);
                m_CommandeByte[9] = Convert.ToByte(_entrees[0].NumeroEntree);
            }
            else
            {
                m_CommandeByte[8] = Convert.ToByte(_entrees[0].NumeroEntree);
                m_CommandeByte[9] = Convert.ToByte(_entrees[1].NumeroEntree);
            }
            // Analog input numbers above 7 are refused for this frame.
            if (m_CommandeByte[8] > 7)
                throw new BraveRen.WOExceptionValidationAcquisition("On ne peut utiliser les entrées analogiques frontales pour ce type d'acquisition");
            m_CommandeByte[1] = t_TabTEMPSMESURE[0];
            m_CommandeByte[2] = t_TabTEMPSMESURE[1];
            m_CommandeByte[3] = t_TabFRAC[0];
            m_CommandeByte[4] = t_TabFRAC[1];
            m_CommandeByte[5] = t_TabDiv[0];
            m_CommandeByte[6] = t_TabDiv[1];
            // Unlike the other analog acquisition constructors, this one leaves IntervalleMesure
            // at the requested value rather than at FRAC times DIV.
            m_CommandeByte[7] = t_TabDiv[2];
        }
        #endregion
    }
}
