using System;
using PODonnees;
using System.Runtime.Serialization;
using DaltaTec;
using System.Drawing;

namespace Fensanix.AfficheGraphe.Fensanixations
{
    /// <summary>
    /// Classe POFensanixationCarre heritée de POBaseFensanixationGraphique
    /// </summary>
    /// <projet>Fensanix</projet>
    /// <date>28/06/05</date>
    [Serializable]
    class POFensanixationCarre : POBaseFensanixationGraphique
    {
        #region "Data"

        /// <summary>
        /// A
        /// </summary>
        private double m_a;

        /// <summary>
        /// B
        /// </summary>
        private double m_b;

        /// <summary>
        /// C
        /// </summary>
        private double m_c;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Constructeur de la classe POFensanixationCarre
        /// </summary>
        /// <param name="_serie">POSerieEntreeCapteur associée.</param>
        /// <param name="_echelle">POEchelle du contrôle graphique.</param>
        public POFensanixationCarre(POSerieFensanixation _serie, POEchelle _echelle)
            : base(_serie,3,_echelle)
        {
            // The parabola runs through three handles: start, middle and end. The middle Y is the
            // mean of the other two, so the initial points are collinear and a = 0. For a Y range
            // of 0..10 the handles sit at 9, 5 and 1, and the curve starts as a straight falling
            // line.
            Points[0].X = XDepart;
            Points[0].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.9;
            Points[2].X = XFin;
            Points[2].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.1;
            Points[1].X = (XDepart + XFin) / 2.0;
            Points[1].Y = (Points[0].Y + Points[2].Y) / 2.0;
            ChangeCoordonneesEcran();
        }

        /// <summary>
        /// Constructeur de la classe POFensanixationCarre pour la serialisation.
        /// </summary>
        /// <param name="_info">Objet SerializationInfo</param>
        /// <param name="_context">Objet StreamingContext</param>
        public POFensanixationCarre(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Permet de modifier les valeurs correspondants au point selectionne
        /// </summary>
        /// <param name="_point">Point de reference.</param>
        protected override void PointSelectionMove(Point _point)
        {
            // l'abscisse ne doit pas sortir du graphique
            if (_point.X >= m_XDepartEcran && _point.X <= m_XFinEcran)
            {
                if (m_PointSelection == 1)
                {
                    // The middle handle must stay at least 10 pixels horizontally from both end
                    // handles. A move closer than that is ignored.
                    if (System.Math.Abs(_point.X - m_PointsEcran[0].X) >= 10 && System.Math.Abs(_point.X - m_PointsEcran[2].X) >= 10)
                    {
                        m_PointsEcran[m_PointSelection] = _point;
                    }
                }
                // pour les points extrêmes
                else if (m_PointSelection == 0 || m_PointSelection == 2)
                {
                    // End handles are kept 10 pixels from the middle handle only. They are not
                    // checked against each other and can reach the same abscissa.
                    if (System.Math.Abs(_point.X - m_PointsEcran[1].X) >= 10)
                    {
                        m_PointsEcran[m_PointSelection] = _point;
                    }
                }
            }
        }

        /// <summary>
        /// Permet de calculer les points de la courbe pour l'affichage.
        /// </summary>
        protected override void CalculePointsCourbe()
        {
            // Two equal abscissas make the denominator tmp zero. In that case the previous curve
            // and expression are kept.
            if (Points[0].X == Points[1].X || m_Points[1].X == m_Points[2].X || m_Points[0].X == m_Points[2].X) // les abscisses ne doivent pas être égales
            {
                return;
            }
            double x1 = m_Points[0].X;
            double x2 = m_Points[1].X;
            double x3 = m_Points[2].X;
            double y1 = m_Points[0].Y;
            double y2 = m_Points[1].Y;
            double y3 = m_Points[2].Y;
            // y = ax² + bx + c
            // a =  [ x3*(y2-y1) + x2*(y1-y3) + x1*(y3-y2) ] / [ (x1-x2)(x1-x3)(x2-x3) ]
            // b =  [ x3²*(y1-y2) + x2²*(y3-y1) + x1²*(y2-y3) ] / [ (x1-x2)(x1-x3)(x2-x3) ]
            // c =  [ x2*x3*(x2-x3)*y1 + x3*x1*(x3-x1)*y2 + x1*x2*(x1-x2)*y3 ] / [ (x1-x2)(x1-x3)(x2-x3) ] 
            double tmp = (x1 - x2) * (x1 - x3) * (x2 - x3);
            // This is the closed-form solution of the three equations yi = a*xi² + b*xi + c. For
            // (0,0), (1,1) and (2,4): tmp = (-1)(-2)(-1) = -2, a = (2*1 + 1*(-4)) / -2 = 1, b =
            // (4*(-1) + 1*4) / -2 = 0, c = 0, which gives y = x².
            m_a = (x3 * (y2 - y1) + x2 * (y1 - y3) + x1 * (y3 - y2)) / tmp;
            m_b = (x3 * x3 * (y1 - y2) + x2 * x2 * (y3 - y1) + x1 * x1 * (y2 - y3)) / tmp;
            m_c = (x2 * x3 * (x2 - x3) * y1 + x3 * x1 * (x3 - x1) * y2 + x1 * x2 * (x1 - x2) * y3) / tmp;

            POPointDouble[] points = new POPointDouble[m_XFinEcran - m_XDepartEcran];
            for (int i = 0; i < (m_XFinEcran - m_XDepartEcran); i++)
            {
                points[i] = new POPointDouble();
                Point _point = new Point((int)(m_XDepartEcran + i), 0);
                points[i].X = m_Echelle.ConvertToGrandeur(_point).X;
                points[i].Y = points[i].X * points[i].X *m_a + points[i].X * m_b + m_c;
            }
            Courbe.Valeurs = points;
            string variabexerreur = "x";
            int prec = 3;
            if (Serie.SerieAbscisse != null)
                variabexerreur = Serie.SerieAbscisse.Nom;
            prec = Serie.Grandeur.Precision;
            // The x² term is always written, even when a rounds to 0, as with the initial
            // collinear handles.
            string ex = Serie.Nom + "(" + variabexerreur + ") = " + System.Math.Round(m_a, prec) + variabexerreur + "²";
            // Terms that round to zero at the series precision are left out. A positive term is
            // preceded by " + ", and a negative one supplies its own minus sign.
            if (System.Math.Round(m_b, prec) != 0d)
            {
                if (m_b > 0)
                {
                    ex += " + ";
                }
                ex += System.Math.Round(m_b, prec) + variabexerreur;
            }
            if (System.Math.Round(m_c, prec) != 0d)
            {
                if (m_c > 0)
                {
                    ex += " + ";
                }
                ex += System.Math.Round(m_c, prec);
            }
            Expression = ex;
        }

        /// <summary>
        /// Retourne le resultat de la serie fensanixee pour une grandeur
        /// </summary>
        /// <param name="_x">Abscisse de la serie.</param>
        /// <returns>La fensanixation en grandeur réelle</returns>
        public override double RetourneResultat(double _x)
        {
            // Outside [m_XDepart, m_XFin] the model has no value and NaN is returned.
            if (_x >= m_XDepart && _x <= m_XFin)
                return _x * _x * m_a + _x * m_b + m_c;
            return Double.NaN;
        }
        #endregion

    }

}
