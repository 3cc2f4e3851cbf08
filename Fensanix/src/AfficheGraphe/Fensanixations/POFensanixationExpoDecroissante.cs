using System;
using PODonnees;
using System.Runtime.Serialization;
using DaltaTec;
using System.Drawing;

namespace Fensanix.AfficheGraphe.Fensanixations
{
    /// <summary>
    /// Classe POFensanixationExpoDecroissante heritée de POBaseFensanixationGraphique
    /// </summary>
    /// <projet>Fensanix</projet>
    /// <date>28/06/05</date>
    [Serializable]
    class POFensanixationExpoDecroissante : POBaseFensanixationGraphique
    {
        #region "Data"

        /// <summary>
        /// Tau
        /// </summary>
        private double m_Tau;

        /// <summary>
        /// K
        /// </summary>
        private double m_K;

        /// <summary>
        /// Offset
        /// </summary>
        private double m_Offset;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Constructeur de la classe POFensanixationExpoDeroissante
        /// </summary>
        /// <param name="_serie">POSerieEntreeCapteur associée.</param>
        /// <param name="_echelle">POEchelle du contrôle graphique.</param>
        public POFensanixationExpoDecroissante(POSerieFensanixation _serie, POEchelle _echelle)
            : base(_serie,2,_echelle)
        {
            // Handle 0's X sets tau = Points[0].X - XDepart; it starts a third of the way into the
            // range (range 1 to 7 gives X = 3 and tau = 2).
            Points[0].X = XDepart + (m_XFin - XDepart) / 3;
            Points[1].X = XDepart;
            // Handle 1 is the start value at 90% of the Y range and handle 0 is the asymptote at
            // 50%. For a range of 0..10 this gives start 9, offset 5 and K 4.
            Points[1].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.9;
            Points[0].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.5;
            ChangeCoordonneesEcran();
        }

        /// <summary>
        /// Constructeur de la classe POFensanixationExpoDecroissante pour la serialisation.
        /// </summary>
        /// <param name="_info">Objet SerializationInfo</param>
        /// <param name="_context">Objet StreamingContext</param>
        public POFensanixationExpoDecroissante(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Dessine la serie quand elle est sélectionnee.
        /// </summary>
        /// <param name="_g">Graphics.</param>
        internal override void DrawSelectionne(Graphics _g)
        {
            base.DrawSelectionne(_g);
            // on affiche l'asymptote horizontale
            Pen pen = new Pen(Color.Black);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // The horizontal dashed line at handle 0's height is the asymptote y = offset.
            _g.DrawLine(pen, (int)m_XDepartEcran, (int)m_PointsEcran[0].Y, (int)m_XFinEcran, (int)m_PointsEcran[0].Y);
            // on affiche la tangente à l'origine
            _g.DrawLine(pen, m_PointsEcran[0], m_PointsEcran[1]);

        }

        /// <summary>
        /// Permet de modifier les valeurs correspondants au point selectionne
        /// </summary>
        /// <param name="_point">Point de reference.</param>
        protected override void PointSelectionMove(Point _point)
        {
            // l'abscisse ne doit pas sortir du graphique
            if (_point.X >= m_XDepartEcran && _point.X <= m_XFinEcran)
            {
                // Handle 0 moves freely because it sets both tau and the offset. Handle 1 keeps X
                // = XDepart and only moves vertically.
                if (m_PointSelection == 0)
                {
                    m_PointsEcran[m_PointSelection] = _point;
                    return;
                }
                m_PointsEcran[m_PointSelection].Y = _point.Y;
            }
        }

        /// <summary>
        /// Permet de calculer les points de la courbe pour l'affichage.
        /// </summary>
        protected override void CalculePointsCourbe()
        {
            // y = K*exp(-x/tau) +offset
            if (Points[0].X <= XDepart)
            {
                // Tau must be strictly positive. Otherwise the previous curve and expression stay
                // as they are.
                return;
            }
            m_Tau = Points[0].X - XDepart;
            // K = start value - asymptote, so y(XDepart) equals handle 1's Y. A negative K gives a
            // curve rising toward the asymptote.
            m_K = Points[1].Y - Points[0].Y;

            m_Offset = Points[0].Y;
            // There is one sample per screen pixel between the start and end abscissas.
            POPointDouble[] points = new POPointDouble[m_XFinEcran - m_XDepartEcran];
            for (int i = 0; i < (m_XFinEcran - m_XDepartEcran); i++)
            {
                points[i] = new POPointDouble();
                Point _point = new Point((int)(m_XDepartEcran + i), 0);
                points[i].X = m_Echelle.ConvertToGrandeur(_point).X;
                points[i].Y = m_K * Math.Exp(-(points[i].X - XDepart) / m_Tau) + m_Offset;
            }
            Courbe.Valeurs = points;
            string variabexerreur = "x";
            int prec = 3;
            if(Serie.SerieAbscisse != null)
                variabexerreur = Serie.SerieAbscisse.Nom;
            prec = Serie.Grandeur.Precision;
            string ex = Serie.Nom + "(" + variabexerreur + ") = " + System.Math.Round(m_K,prec) + "exp(-" + (XDepart != 0 ? "(" + variabexerreur + " - " + System.Math.Round(XDepart, prec) + ")" : variabexerreur) + "/" + System.Math.Round(m_Tau,prec) + " )";
            // A negative offset supplies its own minus sign, and a zero offset is left out. For a
            // series U over t with K = 4, tau = 2 and offset = -1.5, the text is "U(t) = 4exp(-t/2
            // )-1.5".
            if (m_Offset > 0)
            {
                ex += " + ";
            }
            if (m_Offset != 0)
            {
                ex += System.Math.Round(m_Offset, prec);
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
                return m_K * System.Math.Exp(-(_x - XDepart)/m_Tau) + m_Offset;
            return Double.NaN;
        }
        #endregion

    }

}
