using System;
using System.Drawing;
using PODonnees;
using DaltaTec;

namespace Fensanix.AfficheGraphe.Fensanixations
{
	/// <summary>
	/// Fensanixation affine
	/// </summary>
	[Serializable()]
	class POFensanixationAffine : POBaseFensanixationGraphique
	{
		#region Variables Membres
		/// <summary>
		/// Coefficient Ordonnées
		/// </summary>
		double m_Coeff;

		/// <summary>
		/// Ordonnée à l'origine
		/// </summary>
		double m_Ord;
		#endregion

		#region Procédures Evènementielles
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="_serie">serie d'évènement</param>
		/// <param name="_echelle">Echelle</param>
		public POFensanixationAffine(POSerieFensanixation _serie, POEchelle _echelle)
			: base(_serie, 2, _echelle)
		{
			// Initialise le premier point
			Points[0].X = XDepart;
			Points[0].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y -_echelle.GrandeurMin.Y) * 0.9;
			// Initialise le deuxième point
			Points[1].X = XFin;
			// Both points start at 90% of the vertical range, so the initial line is horizontal
			// with slope 0.
			Points[1].Y = Points[0].Y;
			ChangeCoordonneesEcran();
		}

		/// <summary>
		/// Constructeur utilisé à la désérialisation
		/// </summary>
		/// <param name="_info"></param>
		/// <param name="_context"></param>
		public POFensanixationAffine(System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
			: base(_info, _context)
		{
		}
		#endregion

		#region méthodes privées relatives à l'affichage
		/// <summary>
		/// Gestion du déplacement des points
		/// </summary>
		/// <param name="_point"></param>
		protected override void PointSelectionMove(Point _point)
		{
			// Unlike the inverse model, the points may cross or share an X; with equal X the curve
			// calculation returns early and the previous coefficients and curve stay.
			if (_point.X >= m_XDepartEcran && _point.X <= m_XFinEcran)
				m_PointsEcran[m_PointSelection] = _point;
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
			m_Coeff = (Points[1].Y - Points[0].Y) / (Points[1].X - Points[0].X);
			// Intercept from point 0: 1 - 0*2 = 1, giving 2x+1.
			m_Ord = Points[0].Y - Points[0].X * m_Coeff;

			// Calcul les points de la courbe
			POPointDouble[] lPoints = new POPointDouble[m_XFinEcran - m_XDepartEcran];
			for (int i = 0; i < m_XFinEcran - m_XDepartEcran; i++)
			{
				lPoints[i] = new POPointDouble();
				lPoints[i].X = m_Echelle.ConvertToGrandeur(new Point(m_XDepartEcran + i, 0)).X;
				lPoints[i].Y = lPoints[i].X * m_Coeff + m_Ord;
			}
			Courbe.Valeurs = lPoints;
			// Modifie l'expression
			string lx = "x";
			int lPrec = 3;
			if (Serie.SerieAbscisse != null)
				lx = Serie.SerieAbscisse.Nom;
			lPrec = Serie.Grandeur.Precision;
			string lExpression = Serie.Nom + "(" + lx + ") = " + Math.Round(m_Coeff, lPrec) + lx;
			// Traite le cas b
			if (m_Ord > 0)
				lExpression += "+";
			if (m_Ord != 0)
				lExpression += Math.Round(m_Ord, lPrec);
			Expression = lExpression;
		}
		#endregion

		#region Méthodes publiques
		/// <summary>
		/// Permet de retrouver une grandeur en fonction de l'autre
		/// </summary>
		/// <param name="_x">x</param>
		/// <returns>f(x)</returns>
		public override double RetourneResultat(double _x)
		{
			// Bounds are inclusive; outside the model range the result is NaN.
			if (_x >= m_XDepart && _x <= m_XFin)
				return _x * m_Coeff + m_Ord;
			return double.NaN;
		}
		#endregion
	}
}
