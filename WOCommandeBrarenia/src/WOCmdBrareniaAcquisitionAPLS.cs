/*
 * Builds the ZAPS synchronous command over two to four sensor inputs. The minimum interval scales
 * with the count, 40 µs per input plus 10, so 3 inputs need 130 µs. The total number of points
 * across all inputs may not exceed 60000.
 */
using System;
using System.Collections.Generic;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaAcquisitionAPLS : WOCmdBrareniaAcquisitionAPLGroupe
    {
        /// <summary>
        /// Lance une acquisition synchrone sur plusieurs capteurs
        /// </summary>
        /// <param name="_entrees">Liste de capteurs (2 à 4 entrées)</param>
        /// <param name="_intervalleMesure">Période d'acquisition</param>
        /// <param name="_nombrePointsMesure">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPLS(List<WOEntreeCapteur> _entrees, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPS", 0, (_entrees.Count * 40) + 10, 60000, _intervalleMesure, _nombrePointsMesure)
        {
            if ((_entrees.Count < 2) || (_entrees.Count > 4))
            {
                throw new ArgumentException("Liste d'entrée de capteurs non correcte");
            }

            // With 4 inputs the per-input limit is 15000. Asking for 15001 gives 60004 and throws,
            // with the message reporting 15000.
            if (_entrees.Count * _nombrePointsMesure > 60000)
            {
                int _nMax = Convert.ToInt32(60000 / _entrees.Count);
                throw new WOExceptionValidationAcquisition("Le nombre de points doit être inférieur à " + Convert.ToString(_nMax));
            }
            this.m_ListeEntree = _entrees;
            // Rebuilt from scratch as count, points, the period and base split by the APL base,
            // then each input number in list order.
            this.m_Commande = "ZAPS " + Convert.ToString(_entrees.Count) + " " + Convert.ToString(_nombrePointsMesure) + " " + Convert.ToString(m_Periode) + " " + Convert.ToString(m_Base);
            for (int i = 0; i < _entrees.Count; i++)
            {
                m_Commande = m_Commande + " " + Convert.ToString(_entrees[i].NumeroEntree);
            }
        }
    }
}
