/*
 * Shared constructor for the ZAPR2/3/4 group commands. After the base checks on interval and
 * points, it requires group 0 or 1 and an interval of at most 32767 µs. It then appends group,
 * points and interval.
 */
using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaAcquisitionAPRGroupe : WOCmdBrareniaAcquisition
    {
        #region Variables propres

        protected int m_NumeroGroupe;

        #endregion

        //Constructeur de la classe
        public WOCmdBrareniaAcquisitionAPRGroupe(string _commande, int _numeroGroupe, long _intervalleMini, long _nombrePointsMax, long _intervalle, long _nombrePoints)
            : base(_commande, _intervalleMini, _nombrePointsMax, _intervalle, _nombrePoints)
        {
            
            if ((_numeroGroupe != 0) && (_numeroGroupe != 1))
            {
                throw new ArgumentException("Numéro de groupe incorrect");
            }
            // The interval is sent unsplit, so for ZAPR2 the accepted range is 20 to 32767 µs
            // inclusive.
            if (_intervalle > 32767)
            {
                throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 32767 µs");
            }

            this.m_NumeroGroupe = _numeroGroupe;

            this.m_Commande = m_Commande + " " + Convert.ToString(_numeroGroupe) + " " + Convert.ToString(_nombrePoints) + " " + Convert.ToString(_intervalle);
        }
    }
}
