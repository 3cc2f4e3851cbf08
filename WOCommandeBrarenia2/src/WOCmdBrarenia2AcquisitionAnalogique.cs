/*
 * Builds the 0x69 analog acquisition frame for any number of inputs. The constructor rejects
 * intervals below 2 µs or above 218,400,000 µs and totals above 8000 points. It then picks FRAC,
 * DIV and, on BrareniaLab stations, a ratio, and writes the header followed by one byte per input
 * number. The interval stored at the end is the one these values encode, which can differ from the
 * request.
 */
using System;
using System.Collections.Generic;
using WOCapsules;
using BraveRen;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2AcquisitionAnalogique : WOCmdBrarenia2Acquisition
    {
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="t_station"></param>
        /// <param name="_entrees">Tableau des entrées</param>
        /// <param name="_nbMesures"></param>
        /// <param name="_intervalle"></param>
        public WOCmdBrarenia2AcquisitionAnalogique(BraveRen.BraveRenStation t_station, List<BraveRen.WOEntreeCapteur> _entrees, int _nbMesures, double _intervalle)
            : base(_entrees, _nbMesures, _intervalle)
        {
            if (_intervalle < 2 )
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieur ou égale à 2µs");
            if (_intervalle > 21840 * 10000 )
                throw new BraveRen.WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 21480000000µs");
         
            // The limit applies to the total over all inputs, while the message gives the
            // per-input share, e.g. 3 inputs gives 8000/3 = 2666.
            if ((_nbMesures * _entrees.Count) > 8000  )
            {
                int t;
                t = 8000 / _entrees.Count;
                throw new BraveRen.WOExceptionValidationAcquisition("Le nombre de points par voie doit être inférieur à " + t.ToString());
            }


            // BrareniaLab frames carry an extra ratio byte and allow sub-5 µs intervals.
            bool t_BrareniaLab = (t_station.NomAppareil == "BrareniaLab");

            // calcule des FRAC et DIV 
            int t_Frac = 0;
            int t_Div = 0;
            int t_Ratio = 1;

            if (!t_BrareniaLab)
            {
                // Under this station's 5 µs minimum, 5 µs is used (FRAC 5, DIV 1); the station
                // then records that interval for the acquisition.
                if (_intervalle < 5)
                    _intervalle = 5;
                if ((_intervalle >= 5) && (_intervalle <= 21840 * 1))
                {
                    t_Frac = Convert.ToInt32(_intervalle);
                    t_Div = 1;
                }
                else
                {
                    // Above 21840 µs, FRAC is interval/20000 rounded with a floor of 5, and DIV is
                    // interval/FRAC, e.g. 1,000,000 gives 50 and 20000.
                    t_Frac = Convert.ToInt32(_intervalle / (4 * 5000));
                    if (t_Frac < 6) t_Frac = 5;
                    t_Div = Convert.ToInt32(_intervalle / t_Frac);
                }
            }
            else 
            {
                if ((_intervalle >= 5) && (_intervalle <= 21840 * 1))
                {
                    t_Frac = Convert.ToInt32(_intervalle);
                    t_Div = 1;
                }
                else if ( _intervalle < 5) 
			    {
				    // Intervals from 2 up to just under 5 are rounded with Math.Round's default
				    // to-even rule, so 2.5 becomes 2 and 4.5 becomes 4. Each whole number then
				    // maps to a FRAC/ratio pair whose quotient is that number: 10/5 = 2, 6/2 = 3,
				    // 8/2 = 4, 5/1 = 5.
				    int  Tem= (int )Math.Round(_intervalle);
				    switch(Tem)
				    {
					    case 2:
						    t_Frac=10;
						    t_Ratio=5;
						    break;
					
					    case 3:
						    t_Frac=6;
						    t_Ratio=2;
						    break;
					    case 4:
						    t_Frac=8;
						    t_Ratio=2;
						    break;
					    case 5:
						    t_Frac=5;
						    break;
				    }
				    t_Div=1;
			
			    }
                else
                {
                    t_Frac = Convert.ToInt32(_intervalle / (4 * 5000));
                    if (t_Frac < 6) t_Frac = 5;
                    t_Div = Convert.ToInt32(_intervalle / t_Frac);
                }
            }
            // Construction de la commande binaire
            byte NombreVoie = Convert.ToByte(_entrees.Count);
            byte[] t_TabTEMPSMESURE = WOUtilBrarenia2.ConvertIntToByteArray(_nbMesures, 2);
            byte[] t_TabFRAC = WOUtilBrarenia2.ConvertIntToByteArray(t_Frac, 2);
            byte[] t_TabDiv = WOUtilBrarenia2.ConvertIntToByteArray(t_Div, 3);
            // The header is 9 bytes, or 10 on BrareniaLab with the ratio at index 9, followed by one
            // byte per input.
            if (t_BrareniaLab) 
                m_CommandeByte = new byte[10+NombreVoie];
            else
                m_CommandeByte = new byte[9+NombreVoie];
            // The header is laid out as opcode, input count, points (2 bytes), FRAC (2 bytes) and
            // DIV (3 bytes), each multi-byte value low byte first.
            m_CommandeByte[0] = 0x69;
            m_CommandeByte[1] = NombreVoie;
            m_CommandeByte[2] = t_TabTEMPSMESURE[0];
            m_CommandeByte[3] = t_TabTEMPSMESURE[1];
            m_CommandeByte[4] = t_TabFRAC[0];
            m_CommandeByte[5] = t_TabFRAC[1];
            m_CommandeByte[6] = t_TabDiv[0];
            m_CommandeByte[7] = t_TabDiv[1];
            m_CommandeByte[8] = t_TabDiv[2];
            int IndDebutTab;
	        if(t_BrareniaLab) 
            {
                IndDebutTab = 10;
                m_CommandeByte[9] = Convert.ToByte(t_Ratio);
            } 
            else
                IndDebutTab=9;
	        // Input numbers follow the header in list order.
	        for(int i=0;i<NombreVoie;i++)
		        m_CommandeByte[IndDebutTab+i] = Convert.ToByte(_entrees[i].NumeroEntree);
            // This is integer arithmetic, so on BrareniaLab 3 µs gives 6*1/2 = 3 and 2 µs gives
            // 10*1/5 = 2.
            m_IntervalleMesure = (t_Frac * t_Div) / t_Ratio;
        }
        #endregion
    }
}
