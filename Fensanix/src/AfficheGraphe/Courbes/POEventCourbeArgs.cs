using System;

namespace Fensanix.AfficheGraphe.Courbes
{
	///<summary>
	///Argument lors d'un événement rattaché à une courbe
	///</summary>
	public class POEventCourbeArgs : EventArgs
	{
		/// <summary>
		/// Set once by the constructor and read-only afterwards, so handlers always see the curve
		/// that raised the event.
		/// </summary>
		public readonly POBaseCourbe Courbe;
		///<summary>
		///Constructeur
		///</summary>
		///<param name="_courbe">Base pour les courbes</param>
		public POEventCourbeArgs(POBaseCourbe _courbe) {
			Courbe=_courbe;
		}

	}
}
