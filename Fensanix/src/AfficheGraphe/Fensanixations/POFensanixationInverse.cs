using System;
using PODonnees;
using System.Drawing;
using DaltaTec;

namespace Fensanix.AfficheGraphe.Fensanixations
{
	/// <summary>
	/// Fensanixation Inverse
	/// </summary>
	[Serializable()]
	class POFensanixationInverse : POBaseFensanixationGraphique
	{
		/// <summary>
		/// Coefficient
		/// </summary>
		double m_a;
		double m_b;

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="_serie">serie d'évènement</param>
		/// <param name="_echelle">Echelle</param>
		public POFensanixationInverse(POSerieFensanixation _serie, POEchelle _echelle)
			: base(_serie, 2, _echelle)
		{
			// Initialise le premier point
			Points[1].X = XFin;
			Points[1].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.1;
			// Initialise le deuxième point
			Points[0].X = XDepart;
			// Point 0 starts high on the left (90% of the vertical range) and point 1 low on the
			// right (10%), so the initial curve decreases.
			Points[0].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.9;
			ChangeCoordonneesEcran();
		}

		/// <summary>
		/// Constructeur utilisé à la désérialisation
		/// </summary>
		/// <param name="_info"></param>
		/// <param name="_context"></param>
		public POFensanixationInverse(System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
			: base(_info, _context)
		{
		}

		/// <summary>
		/// Gestion du déplacement des points
		/// </summary>
		/// <param name="_point"></param>
		protected override void PointSelectionMove(Point _point)
		{
			if (_point.X >= m_XDepartEcran && _point.X <= m_XFinEcran)
			{
				m_PointsEcran[m_PointSelection] = _point;
				if (m_PointSelection == 0)
				{
					// Point 0 stays at least 2 pixels left of point 1, so the two X values differ
					// and the divisor of the coefficient is non-zero.
					if (m_PointsEcran[0].X >= m_PointsEcran[1].X)
						m_PointsEcran[0].X = m_PointsEcran[1].X - 2;
				}
				else
				{
					if (m_PointsEcran[1].X <= m_PointsEcran[0].X)
						m_PointsEcran[1].X = m_PointsEcran[0].X + 2;
				}
			}
		}

		/// <summary>
		/// Calcule les points de la courbe
		/// </summary>
		protected override void CalculePointsCourbe()
		{
			// Teste s'il y a une assymptote
			if (Points[0].X == Points[1].X)
				return;

			// Calcul des coefficients
			double lx1 = m_Points[0].X;
			double lx2 = m_Points[1].X;
			double ly1 = m_Points[0].Y;
			double ly2 = m_Points[1].Y;
			// Gives a/x1 for y = a/x + b. Example: points (1;3) and (2;2) give 2*(2-3)/(1-2) = 2.
			m_a = lx2 * (ly2 - ly1) / (lx1 - lx2);
			// b = y1 - a/x1, here 3 - 2 = 1.
			m_b = ly1 - m_a;
			// Final a = 2*1 = 2, so y = 2/x + 1 passes through both points.
			m_a = m_a * lx1;

			// Calcul les points de la courbe
			POPointDouble[] lPoints = new POPointDouble[m_XFinEcran - m_XDepartEcran];
			for (int i = 0; i < m_XFinEcran - m_XDepartEcran; i++)
			{
				lPoints[i] = new POPointDouble();
				lPoints[i].X = m_Echelle.ConvertToGrandeur(new Point(m_XDepartEcran + i, 0)).X;
				lPoints[i].Y = m_a / lPoints[i].X + m_b;
			}
			Courbe.Valeurs = lPoints;
			// Modifie l'expression
			string lx = "x";
			int lPrec = 3;
			if (Serie.SerieAbscisse != null)
				lx = Serie.SerieAbscisse.Nom;
			lPrec = Serie.Grandeur.Precision;
			string lExpression = Serie.Nom + "(" + lx + ") = " + Math.Round(m_a,lPrec) + "/" + lx;
			// Traite le cas b
			if (m_b != 0)
			{
				// A negative b prints its own minus sign; a zero b is omitted.
				if (m_b > 0)
					lExpression += " + ";
				lExpression += Math.Round(m_b,lPrec);
			}
			Expression = lExpression;
		}

		/// <summary>
		/// Permet de retrouver une grandeur en fonction de l'autre
		/// </summary>
		/// <param name="_x">x</param>
		/// <returns>f(x)</returns>
		public override double RetourneResultat(double _x)
		{
			// Zero is rejected before it is used as a divisor.
			if (_x == 0)
				return double.NaN;
			if (_x >= m_XDepart && _x <= m_XFin)
				return m_a / _x + m_b;
			return double.NaN;
		}
	}
}
