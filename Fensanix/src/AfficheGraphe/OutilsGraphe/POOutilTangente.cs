using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Fensanix.AfficheGraphe.Courbes;
using System.Collections.Generic;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    /// <summary>
    /// Outil pour tracer la droite tangente de la courbe.
    /// </summary>
    class POOutilTangente : POOutilSuiveur
    {
        /// <summary>
        /// Coefficient de la droite.
        /// </summary>
        private double m_Coefficient;
        /// <summary>
        /// Ordonnée de la droite.
        /// </summary>
        private double m_Ordonnee;



        /// <summary>
        /// Objet de la valeur de la droite.
        /// </summary>
        private POOutilEtiquette m_Etiquette;

        /// <summary>
        /// Point sur la courbe.
        /// </summary>
        private Point m_PointCourbe;


        /// <summary>
        /// Constructeur avec paramètres.
        /// </summary>
        /// <param name="_Courbes">Liste des courbes du graphique.</param>
        /// <param name="_CourbeSelection">Courbe sélectionné.</param>
        public POOutilTangente(List<POBaseCourbe> _Courbes, POBaseCourbe _CourbeSelection)
            : base(_Courbes, _CourbeSelection)
        {
            // The label starts at the origin and is moved under the tracked point on each mouse
            // move.
            m_Etiquette = new POOutilEtiquette(new Point(0, 0), _CourbeSelection.Echelle);
            m_Etiquette.FontTexte = new Font("Arial", 8);
            // Assumes the selected curve belongs to the list; IndexOf returns -1 otherwise and
            // later indexing fails.
            m_IndexCourbe = _Courbes.IndexOf(_CourbeSelection);
        }



        /// <summary>
        /// Evènement du double clic souris.
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'appel.</param>
        /// <param name="_args">Paramètre de la souris.</param>
        public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
            // Freezes the current slope, intercept and the two end points as an anchored tangent,
            // which is added to the graph.
            POOutilTangenteAncree tangenteAncree = new POOutilTangenteAncree(
                m_PointsEcran[1], m_PointsEcran[2], m_PointCourbe,
                m_Courbes[m_IndexCourbe], m_Coefficient, m_Ordonnee);
            OnAjouteOutil(tangenteAncree);
        }

        /// <summary>
        /// Evènement de la souris appuyée.
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'appel.</param>
        /// <param name="_args">Paramètre de la souris.</param>
        public override void EventMouseDown(object _sender, MouseEventArgs _args)
        {
            base.EventMouseDown(_sender, _args);
        }

        /// <summary>
        /// Evènement de la souris se déplaçant.
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'appel.</param>
        /// <param name="_args">Paramètre de la souris.</param>
        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            //calcule l'indice du point le plus près de la souris
            RechercheIndexPoint(_args.Location);

            //retour si point pas trouvé
            if (m_IndexPoint < 1)
                return;

            // The point under the cursor and its neighbours come from PointsTries.
            m_PointsEcran[0] = m_Courbes[m_IndexCourbe].PointsTries[m_IndexPoint];
            m_PointCourbe = m_PointsEcran[0];
            if (m_IndexPoint > 0)
                //point en avant du point le plus près
                m_PointsEcran[1] = m_Courbes[m_IndexCourbe].PointsTries[m_IndexPoint - 1];
            else
                //pas de point en avant si point le plus près est 0
                m_PointsEcran[1] = Point.Empty;

            // The next point is used only when at least two points follow, so the last two indexes
            // have no right neighbour.
            if (m_IndexPoint < m_Courbes[m_IndexCourbe].PointsTries.Length -2)
                //point en arrière du point le plus près
                m_PointsEcran[2] = m_Courbes[m_IndexCourbe].PointsTries[m_IndexPoint + 1];
            else
                m_PointsEcran[2] = Point.Empty;

            ChangeCoordonneesValeur();

            DaltaTec.POPointDouble p1;
            DaltaTec.POPointDouble p2;

            // With both neighbours the slope is a central difference; otherwise it uses the cursor
            // point and the one neighbour found.
            if (m_PointsEcran[1] != Point.Empty && m_PointsEcran[2] != Point.Empty)
            {
                p1 = Points[1];
                p2 = Points[2];
            }
            else
            {
                if (m_PointsEcran[1] == Point.Empty)
                {
                    p1 = Points[0];
                    p2 = Points[2];
                }
                else
                {
                    p1 = Points[0];
                    p2 = Points[1];
                }
            }

            //si l'abscisse des deux points est différent, calcule les points
            //de droite à travers les deux derniers points
            if (p1.X != p2.X)
            {
                // For example, neighbours (1, 2) and (3, 6) give a slope of 2; the line is then
                // made to pass through the point under the cursor.
                m_Coefficient = (p1.Y - p2.Y) / (p1.X - p2.X);
                m_Ordonnee = Points[0].Y - m_Coefficient * Points[0].X;

                // The tangent is drawn a quarter of the scale's X range on each side of the point,
                // e.g. range 0 to 100 gives X - 25 to X + 25.
                Points[1].X = m_Points[0].X - (m_CourbeEnCours.Echelle.GrandeurMax.X - m_CourbeEnCours.Echelle.GrandeurMin.X) * 0.25;
                Points[1].Y = m_Points[1].X * m_Coefficient + m_Ordonnee;
                Points[2].X = m_Points[0].X + (m_CourbeEnCours.Echelle.GrandeurMax.X - m_CourbeEnCours.Echelle.GrandeurMin.X) * 0.25;
                Points[2].Y = m_Points[2].X * m_Coefficient + m_Ordonnee;
            }
            else
            {
                //si l'abscisse des deux points est la même, les deux points de
                //la courbe ont la même abscisse, mais l'ordonnée est différente
                m_Coefficient = double.NaN;
                // NaN marks a vertical line, which is drawn across the whole Y range of the scale.
                m_Ordonnee = double.NaN;
                Points[1].X = Points[0].X;
                Points[2].X = Points[0].X;
                Points[1].Y = m_CourbeEnCours.Echelle.GrandeurMax.Y;
                Points[2].Y = m_CourbeEnCours.Echelle.GrandeurMin.Y;
            }


            // The value end points are converted back to pixels before being drawn.
            ChangeCoordonneesEcran();

            //recherche arrondi des valeurs en précision
            int precision = m_Courbes[m_IndexCourbe].SerieOrdonnee.Grandeur.Precision;

            //préparation du texte de l'outil de la valeur de droite
            string texteSerie = "";
            // Values are rounded to the precision of the Y series; a zero slope prints only the
            // intercept, and a zero intercept is left out.
            if (!double.IsNaN(m_Coefficient))
            {
                texteSerie = "y = ";
                if (m_Coefficient != 0)
                {
                    texteSerie += Math.Round(m_Coefficient, precision) + "*";
                    if (m_Courbes[m_IndexCourbe].SerieAbscisse != null)
                        texteSerie += m_Courbes[m_IndexCourbe].SerieAbscisse.Nom + " ";
                    else
                        texteSerie += "x";
                }
                if (m_Ordonnee < 0) 
                    texteSerie += Math.Round(m_Ordonnee, precision);
                else if (m_Ordonnee > 0)
                    texteSerie += "+ " + Math.Round(m_Ordonnee, precision);
            }
            else //la droite est verticale
                texteSerie = "y = " + Math.Round(Points[0].X, precision);


            // The label is placed 30 pixels below the point on the curve.
            m_Etiquette.Texte = texteSerie;
            m_Etiquette.ChangePointCoordonnees(0, new Point(m_PointsEcran[0].X, m_PointsEcran[0].Y + 30));
            //on rafraichit la fenêtre
            OnARafraichir();
        }

        

        /// <summary>
        /// Dessine l'outil si il est sélectionné.
        /// </summary>
        /// <param name="_g">Objet graphique dans lequel dessiner.</param>
        internal override void DrawSelectionne(Graphics _g)
        {
            // Without a found point the screen points and the label are not set, so nothing is
            // drawn.
            if (m_IndexPoint == -1)
                //pas de dessin si il n'y a pas de courbe
                return;

            //stylo de dessin
            Pen myPen = new Pen(Color.Black, 1.0F);
            // A dotted line tells the floating tangent apart from drawn lines.
            myPen.DashStyle = DashStyle.Dot;

            //point de curseur de la souris
            _g.DrawLine(myPen, m_PointsEcran[2], m_PointsEcran[1]);

            m_Etiquette.Draw(_g);
        }
    }
}
