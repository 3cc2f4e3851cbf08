/*
 * Restricts the APL commands that take a group number to groups 0 and 1. This check runs only
 * after the APL base has validated the limits and already formatted the command with that number.
 */
using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaAcquisitionAPLGroupe : WOCmdBrareniaAcquisitionAPL
    {
        //Constructeur de la classe
        #region Constructeurs

        public WOCmdBrareniaAcquisitionAPLGroupe(string _commande, byte _numeroGroupe, long _intervalleMini, long _nombrePointsMax, long _intervalleMesure, long _nombrePointsMesure)
            : base(_commande, _numeroGroupe, _intervalleMini, _nombrePointsMax, _intervalleMesure, _nombrePointsMesure)
        {
            if ((_numeroGroupe != 0) && (_numeroGroupe != 1))
            {
                throw new ArgumentException("Numéro de groupe incorrect");
            }
        }

        #endregion
    }
}
