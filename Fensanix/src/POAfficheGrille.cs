using System;
using System.Drawing;
using Fensanix.AfficheGraphe;
using POParametres;

namespace Fensanix
{
   /// <summary>
   /// Draws the grid background and lines. Vertical and left-axis lines follow the left scale;
   /// right-axis lines follow the right scale.
   /// </summary>
   public class POAfficheGrille : DaltaTec.POVersionClasse
   {
      #region Accesseurs

      /// <summary>
      /// Gestion des parametres de la grille
      /// </summary>
      public POGrilleParametres Parametres
      {
         get { return mParametres; }
         set { mParametres = value; }
      }
      POGrilleParametres mParametres = new POGrilleParametres();

      /// <summary>
      /// Echelle pour le trace des valeurs sur l'axe gauche
      /// </summary>
      public POEchelle EchelleGauche
      {
         get { return mEchelleGauche; }
         set
         {
            // The drawing methods dereference both scales without checks, so null is refused here
            // and in the constructor.
            if (value == null)
            {
               throw new ArgumentNullException();
            }
            mEchelleGauche = value;
         }
      }
      private POEchelle mEchelleGauche;

      /// <summary>
      /// Echelle pour le trace des valeurs sur l'axe de droite
      /// </summary>
      public POEchelle EchelleDroite
      {
         get { return mEchelleDroite; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException();
            }
            mEchelleDroite = value;
         }
      }
      private POEchelle mEchelleDroite;
      #endregion



      #region Constructeur

      public POAfficheGrille(POEchelle _echelleGauche, POEchelle _echelleDroite)
      {
         if (_echelleGauche == null || _echelleDroite == null)
         {
            throw new ArgumentNullException();
         }

         mEchelleGauche = _echelleGauche;
         mEchelleDroite = _echelleDroite;
      }
      #endregion



      #region Methodes
      public void AfficheFondGrille(Graphics _g)
      {
         if (mParametres.AfficheFondGrille)
         {
            // FenetreOrigine is the bottom-left pixel, so the top edge is Y minus Height. For
            // example, origin (50,400) and size 300x200 fill from (50,200).
            _g.FillRectangle(new SolidBrush(mParametres.CouleurFond), new Rectangle(new Point(mEchelleGauche.FenetreOrigine.X, mEchelleGauche.FenetreOrigine.Y - mEchelleGauche.FenetreSize.Height), mEchelleGauche.FenetreSize));
         }
      }


      public void AfficheGrille(Graphics _g)
      {
         // instanciation du stylo
         Pen lPenGrille = new Pen(mParametres.CouleurGrille, 1.0f);
         lPenGrille.DashStyle = mParametres.StyleGrille;

         if (mParametres.AfficheAbscisse)
         {
            AfficheLigneAxeAbscisse(_g, lPenGrille);
         }
         if (mParametres.AfficheGauche)
         {
            AfficheLigneAxeGauche(_g, lPenGrille);
         }
         if (mParametres.AfficheDroite)
         {
            AfficheLigneAxeDroite(_g, lPenGrille);
         }
      }


      private void AfficheLigneAxeAbscisse(Graphics _g, Pen _p)
      {
         double lOffset = 0;
         // Window Y grows downward, so lYMax is the bottom row and lYMin the top.
         int lYMax = mEchelleGauche.FenetreOrigine.Y;
         int lYMin = lYMax - mEchelleGauche.FenetreSize.Height;

         // recuperation de la valeur de Y du bas de grille
         double lYv = mEchelleGauche.GrandeurMin.Y;

         // recuperation du pas de replacement
         lOffset = mEchelleGauche.OffsetValeurDepartX;

         // affichage sur une echelle logarithmique ou semi log
         if (mEchelleGauche is POEchelleSemiLogAbscisse || mEchelleGauche is POEchelleLog)
         {
            // recuperation du premier nb entier <10
            double lValI = Math.Round(lOffset / Math.Pow(10, Math.Floor(Math.Log10(lOffset))) + 0.49);

            // recuperation de la puissance correspondante
            double lPuissance = Math.Floor(Math.Log10(lOffset));

            // calcul du premiere valeur a tracer
            double lXv = (lValI) * Math.Pow(10, lPuissance);

            // do-while draws the first line even when it already lies beyond GrandeurMax.X.
            do
            {
               Point lP = mEchelleGauche.ConvertToFenetre(lXv, lYv);
               _g.DrawLine(_p, new Point(lP.X, lYMax), new Point(lP.X, lYMin));

               lValI++;

               // Lines step through integer multiples of each power of ten before moving to the
               // next power.
               if (lValI > 10d)
               {
                  lPuissance++;
                  lValI = 1;
               }

               lXv = (lValI) * Math.Pow(10, lPuissance);
            }
            while (lXv <= mEchelleGauche.GrandeurMax.X);
         }
         // affichage sur une echelle lineaire
         else
         {
            // PasGraduationValeurX must be positive or this loop never ends.
            for (double lXv = lOffset; lXv <= mEchelleGauche.GrandeurMax.X; lXv += mEchelleGauche.PasGraduationValeurX)
            {
               Point lP = mEchelleGauche.ConvertToFenetre(lXv, lYv);
               _g.DrawLine(_p, new Point(lP.X, lYMax), new Point(lP.X, lYMin));
            }
         }
      }


      private void AfficheLigneAxeGauche(Graphics _g, Pen _p)
      {
         double lOffset = 0;
         int lXMin = mEchelleGauche.FenetreOrigine.X;
         int lXMax = lXMin + mEchelleGauche.FenetreSize.Width;

         // recuperation de la valeur de X du bord gauche de grille
         double lXv = mEchelleGauche.GrandeurMin.X;

         // recuperation du pas de replacement
         lOffset = mEchelleGauche.OffsetValeurDepartY;

         // affichage sur une echelle logarithmique ou semi log
         if (mEchelleGauche is POEchelleSemiLogOrdonnee || mEchelleGauche is POEchelleLog)
         {
            // recuperation du premier nb entier <10
            double lValI = Math.Round(lOffset / Math.Pow(10, Math.Floor(Math.Log10(lOffset))) + 0.49);

            // recuperation de la puissance correspondante
            double lPuissance = Math.Floor(Math.Log10(lOffset));

            // calcul du premiere valeur a tracer
            double lYv = (lValI) * Math.Pow(10, lPuissance);

            do
            {
               Point lP = mEchelleGauche.ConvertToFenetre(lXv, lYv);
               _g.DrawLine(_p, new Point(lXMin, lP.Y), new Point(lXMax, lP.Y));

               lValI++;

               // At 10 the mantissa wraps to 1 of the next power. For example, lines fall at 0.08,
               // 0.09, 0.1, 0.2.
               if (lValI >= 10d)
               {
                  lPuissance++;
                  lValI = 1;
               }

               lYv = (lValI) * Math.Pow(10, lPuissance);
            }
            while (lYv <= mEchelleGauche.GrandeurMax.Y);
         }
         // affichage sur une echelle lineaire
         else
         {
            // PasGraduationValeurY must be positive or this loop never ends.
            for (double lYv = lOffset; lYv <= mEchelleGauche.GrandeurMax.Y; lYv += mEchelleGauche.PasGraduationValeurY)
            {
               Point lP = mEchelleGauche.ConvertToFenetre(lXv, lYv);
               _g.DrawLine(_p, new Point(lXMin, lP.Y), new Point(lXMax, lP.Y));
            }
         }
      }

      /// <summary>
      /// Same layout as the left axis, but the positions and graduation come from the right scale.
      /// </summary>
      private void AfficheLigneAxeDroite(Graphics _g, Pen _p)
      {
         double lOffset = 0;
         int lXMin = mEchelleDroite.FenetreOrigine.X;
         int lXMax = lXMin + mEchelleDroite.FenetreSize.Width;

         // recuperation de la valeur de X du bord gauche de grille
         double lXv = mEchelleDroite.GrandeurMin.X;

         // recuperation du pas de replacement
         lOffset = mEchelleDroite.OffsetValeurDepartY;

         // affichage sur une echelle logarithmique ou semi log
         if (mEchelleDroite is POEchelleSemiLogOrdonnee || mEchelleDroite is POEchelleLog)
         {
            // recuperation du premier nb entier <10
            double lValI = Math.Round(lOffset / Math.Pow(10, Math.Floor(Math.Log10(lOffset))) + 0.49);

            // recuperation de la puissance correspondante
            double lPuissance = Math.Floor(Math.Log10(lOffset));

            // calcul du premiere valeur a tracer
            double lYv = (lValI) * Math.Pow(10, lPuissance);

            do
            {
               Point lP = mEchelleDroite.ConvertToFenetre(lXv, lYv);
               _g.DrawLine(_p, new Point(lXMin, lP.Y), new Point(lXMax, lP.Y));

               lValI++;

               if (lValI >= 10d)
               {
                  lPuissance++;
                  lValI = 1;
               }

               lYv = (lValI) * Math.Pow(10, lPuissance);
            }
            while (lYv <= mEchelleDroite.GrandeurMax.Y);
         }
         // affichage sur une echelle lineaire
         else
         {
            for (double lYv = lOffset; lYv <= mEchelleDroite.GrandeurMax.Y; lYv += mEchelleDroite.PasGraduationValeurY)
            {
               Point lP = mEchelleDroite.ConvertToFenetre(lXv, lYv);
               _g.DrawLine(_p, new Point(lXMin, lP.Y), new Point(lXMax, lP.Y));
            }
         }
      }
      #endregion
   }
}
