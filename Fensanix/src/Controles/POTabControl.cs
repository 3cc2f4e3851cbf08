/*
 * Draws a tab strip where each tab except the first and last has a small delete button at its
 * right edge, and the last tab has a larger button, and it reports clicks on these buttons as
 * events. The mouse move handler stores the tab whose button is under the cursor in mIndexSurvol
 * and repaints that tab. OnDrawItem reads the same field to pick the highlighted image. Pressing a
 * delete button raises DemandeSuppressionOnglet, and double-clicking a middle tab raises
 * ChangeNomOnglet; both pass the tab page and its index, and the control itself neither removes
 * nor renames tabs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fensanix.Controles
{
   public class POTabControl : TabControl
   {
      private System.ComponentModel.IContainer components;
      private EventHandler<TabControlEventArgs> mEventDemandeSuppressionOnglet;


      protected override void Dispose(bool _disposing)
      {
         if (_disposing && components != null)
         {
            components.Dispose();
         }

         base.Dispose(_disposing);
      }



      /// <summary>
      /// Owner drawing sends all tab painting to OnDrawItem, and the extra horizontal padding
      /// leaves room beside the text for the button images.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();

         this.DrawMode = TabDrawMode.OwnerDrawFixed;
         this.Padding = new Point(10, 3);

         // gestion des evenements souris
         this.MouseMove += new MouseEventHandler(this.OnMouseMove);
         this.MouseDoubleClick += new MouseEventHandler(this.OnMouseDoubleClick);
         this.MouseDown += new MouseEventHandler(this.OnMouseDown);

         this.ResumeLayout(false);
      }

      /// <summary>
      /// Raised from OnMouseDown when a delete button is pressed; subscribers decide what to do
      /// with the page.
      /// </summary>
      public event EventHandler<TabControlEventArgs> DemandeSuppressionOnglet
      {
         add { mEventDemandeSuppressionOnglet += value; }
         remove { mEventDemandeSuppressionOnglet -= value; }
      }
      private EventHandler<TabControlEventArgs> mEventChangeNameOnglet;
      public event EventHandler<TabControlEventArgs> ChangeNomOnglet
      {
         add { mEventChangeNameOnglet += value; }
         remove { mEventChangeNameOnglet -= value; }
      }

      /// <summary>
      /// Index of the tab whose button is under the cursor; 0 means none, which works because tab 0
      /// never gets a button.
      /// </summary>
      private int mIndexSurvol = 0;

      public POTabControl()
      {
         InitializeComponent();
      }

      protected override void OnDrawItem(DrawItemEventArgs _e)
      {
         RectangleF tabBounds = RectangleF.Empty;
         Bitmap imageBouton = global::Fensanix.Properties.Resources.Btn_SupprimerGraphe;
         Bitmap imageBoutonSurvol = global::Fensanix.Properties.Resources.Btn_SupprimerGrapheSurvol;

         // Buttons use fixed coordinates relative to the tab: a tab rectangle at X=100, Width=80
         // puts the delete image at x 167 to 177 and y 4 to 14, the same box OnMouseDown and
         // OnMouseMove test.
         for (int i = 1; i < TabCount - 1; i++)
         {
            tabBounds = GetTabRect(i);
            if (i == mIndexSurvol)
            {
               _e.Graphics.DrawImage(imageBoutonSurvol, tabBounds.X + tabBounds.Width - 13, 4, 10, 10);
            }
            else
            {
               _e.Graphics.DrawImage(imageBouton, tabBounds.X + tabBounds.Width - 13, 4, 10, 10);
            }
         }

         // affichage du dernier bouton :
         tabBounds = GetTabRect(TabCount - 1);
         imageBouton.Dispose();
         imageBoutonSurvol.Dispose();
         if (mIndexSurvol == TabCount - 1)
         {
            imageBouton = global::Fensanix.Properties.Resources.Nouveau_graphiqueSurvol;
         }
         else
         {
            imageBouton = global::Fensanix.Properties.Resources.Nouveau_graphique;
         }
         _e.Graphics.DrawImage(imageBouton, tabBounds.X + tabBounds.Width - 18, 5, 12, 12);
         imageBouton.Dispose();

         // Text is drawn left-aligned, shifted 2 pixels right, for every tab including the first
         // and last.
         for (int i = 0; i < TabCount; i++)
         {
            tabBounds = GetTabRect(i);
            tabBounds.X += 2;
            string text = TabPages[i].Text;
            StringFormat s = new StringFormat();
            s.Alignment = StringAlignment.Near;
            using (SolidBrush textBrush = new SolidBrush(Color.Black))
            {
               _e.Graphics.DrawString(text, Font, textBrush, tabBounds, s);
            }
            s.Dispose();
         }
      }

      private void OnMouseDown(object _sender, MouseEventArgs _e)
      {
         RectangleF tabBounds = RectangleF.Empty;

         // Only the delete buttons of tabs 1 to TabCount-2 are tested here.
         for (int i = 1; i < TabCount - 1; i++)
         {
            tabBounds = GetTabRect(i);
            tabBounds = new RectangleF(tabBounds.X + tabBounds.Width - 13, 4, 10, 10);
            if (tabBounds.Contains(_e.Location))
            {
               {
                  // The hover is cleared and the tab repainted at once by Update before the event
                  // is raised.
                  mIndexSurvol = 0;
                  Invalidate(GetTabRect(i));
                  Update();
                  if (mEventDemandeSuppressionOnglet != null)
                  {
                     mEventDemandeSuppressionOnglet(this, new TabControlEventArgs(TabPages[i], i, TabControlAction.Selected));
                  }
               }
            }
         }
      }

      private void OnMouseMove(object _sender, MouseEventArgs _e)
      {
         RectangleF tabBounds = RectangleF.Empty;

         // This loop also covers the last tab, for which the larger 12x12 box at y 5 is tested
         // instead.
         for (int i = 1; i < TabCount; i++)
         {
            tabBounds = GetTabRect(i);
            if (i != TabCount - 1)
            {
               tabBounds = new RectangleF(tabBounds.X + tabBounds.Width - 13, 4, 10, 10);
            }
            else
            {
               tabBounds = new RectangleF(tabBounds.X + tabBounds.Width - 18, 5, 12, 12);
            }

            if (tabBounds.Contains(_e.Location))
            {
               if (mIndexSurvol == i)
               {
                  // Still over the same button, so no repaint is needed.
                  return;
               }

               mIndexSurvol = i;
               Invalidate(GetTabRect(i));
               Update();
               return;
            }
         }

         // The cursor is over no button, so the hover is cleared and the whole control repainted
         // to remove the highlight.
         if (mIndexSurvol > 0)
         {
            mIndexSurvol = 0;
            Invalidate();
            Update();
         }
      }

      private void OnMouseDoubleClick(object sender, MouseEventArgs _e)
      {
         RectangleF tabBounds = RectangleF.Empty;
         // A double click anywhere on a middle tab, not only on its button, requests a rename.
         for (int i = 1; i < TabCount - 1; i++)
         {
            tabBounds = GetTabRect(i);
            if (tabBounds.Contains(_e.Location))
            {
               if (mEventChangeNameOnglet != null)
               {
                  mEventChangeNameOnglet(this, new TabControlEventArgs(TabPages[i], i, TabControlAction.Selected));
               }
            }
         }
      }
   }
}
