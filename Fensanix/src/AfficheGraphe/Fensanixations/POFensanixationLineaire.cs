/*
 * Fits a line through the origin to one draggable point, with slope equal to the point's Y divided
 * by its X. The curve gets one sample for each screen pixel column between the start and end
 * columns. It also builds a label such as "Name(x) = 1.5x", rounded to the series precision. A
 * drag only moves the point when it stays inside those columns.
 */
namespace Fensanix.AfficheGraphe.Fensanixations
{
    using System;
    using System.Drawing;
using System.Runtime.Serialization;
    using DaltaTec;
    using PODonnees;
        
    [Serializable()]
	internal class POFensanixationLineaire : POBaseFensanixationGraphique
    {
        public POFensanixationLineaire(POSerieFensanixation _serie, POEchelle _echelle):base(_serie, 1, _echelle)
        {
			Points[0].X = XFin;
            // The point starts at the end of the X range and 90% up the Y range: with Y from 0 to
            // 10, it starts at 9.
            Points[0].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y)*0.9;
			ChangeCoordonneesEcran ();
        }

		public POFensanixationLineaire(SerializationInfo _info, StreamingContext _context) :base(_info, _context)
		{
		}

        double m_Coeff;

		protected override void PointSelectionMove (Point _point)
		{
			if(_point.X>=m_XDepartEcran  && _point.X<=m_XFinEcran)
			{
				m_PointsEcran[0]=_point;
			}
		}
        protected override void CalculePointsCourbe ()
        {   
			// An X of zero would divide by zero, so the previous slope and curve are kept.
			if(Points[0].X==0) return;
			m_Coeff = Points[0].Y/Points[0].X;
			POPointDouble[] valeurs = new POPointDouble[m_XFinEcran-m_XDepartEcran];
			for (int i=0;i<m_XFinEcran-m_XDepartEcran;i++)
			{
				valeurs[i] = new POPointDouble();
				valeurs[i].X = m_Echelle.ConvertToGrandeur(new Point(m_XDepartEcran+i,0)).X;
				valeurs[i].Y = valeurs[i].X * m_Coeff;
			}
			Courbe.Valeurs = valeurs;
			string s = "x";
			int precision =3;
			if(Serie.SerieAbscisse!=null)
			{
				s = Serie.SerieAbscisse.Nom;
			}
			precision = Serie.Grandeur.Precision;
			Expression = Serie.Nom + "("+s+") = "+Math.Round(m_Coeff,precision)+s;
		}

        #region IFensanixation Membres
        public override double RetourneResultat(double _x)
        {
	   		// Inclusive data bounds: outside them there is no result, so NaN is returned.
	   		if(_x>=m_XDepart && _x<=m_XFin)
			{
				return _x*m_Coeff;
			}
			return Double.NaN;
        }
        #endregion
    }
}
