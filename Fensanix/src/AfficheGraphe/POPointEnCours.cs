/*
 * Pairs a screen point with the colour to draw it in.
 */
using System.Drawing;
using DaltaTec;

namespace Fensanix.AfficheGraphe
{
	internal struct POPointEnCours
	{
		public Point m_Point;
		public Color m_Couleur;
	};
}
