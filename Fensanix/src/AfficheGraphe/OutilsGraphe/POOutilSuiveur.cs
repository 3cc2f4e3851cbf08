/*
 * A crosshair that snaps to a point of the current curve, chosen from the mouse X, instead of
 * following the mouse freely. On each move the sorted screen point at that index becomes the
 * cursor. The axis points are rebuilt in value space and converted back to pixels. When no index
 * is found, nothing moves and nothing is drawn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Fensanix.AfficheGraphe.Courbes;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    class POOutilSuiveur : POOutilReticuleLibre
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="_courbes">Courbes du graph</param>
        /// <param name="_courbeSelection">courbe qui est associé à l'outil</param>
        public POOutilSuiveur(List<POBaseCourbe> _courbes, POBaseCourbe _courbeSelection)
            : base(_courbes, _courbeSelection.Echelle)
        {
            // Only the index changes here. The current curve and scale stay those picked by the
            // base constructor until a mouse down advances from this index.
            m_IndexCourbe = _courbes.IndexOf(_courbeSelection);
        }
        #region Champs
        protected int m_IndexPoint;
        #endregion
        internal override void DrawSelectionne(Graphics _g)
        {
            if(m_IndexPoint == -1)
                return;
            base.DrawSelectionne(_g);
        }
        public override void EventMouseDown(object _sender, MouseEventArgs _args)
        {
            RechercheCourbeSuivante();
            EventMouseMove(_sender, _args);
        }
        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            RechercheIndexPoint(_args.Location);
            if (m_IndexPoint == -1)
                return;

            m_PointsEcran[0] = m_Courbes[m_IndexCourbe].PointsTries[m_IndexPoint];

            ChangeCoordonneesValeur();
            
            // Point 1 becomes (0, y) and point 2 becomes (x, 0), the reverse of the free
            // crosshair's layout.
            this.Points[1].X = 0;
            this.Points[1].Y = this.Points[0].Y;
            this.Points[2].X = this.Points[0].X;
            this.Points[2].Y = 0;

            ChangeCoordonneesEcran();

            OnARafraichir();
        }
        public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
            // Snaps first, so the coordinates tool is placed on the curve point rather than at the
            // raw mouse position.
            EventMouseMove(this, _args);
            POOutilCoordonnees outil = new POOutilCoordonnees(m_PointsEcran[0], m_CourbeEnCours, m_CourbeEnCours.Echelle);
            OnAjouteOutil(outil);
        }
        protected void RechercheIndexPoint(Point _args)
        {
            m_IndexPoint = -1;
            m_IndexPoint = m_CourbeEnCours.DonneIndexPoint(_args.X);
        }
    }
}
