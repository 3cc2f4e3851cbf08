using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fensanix.Controles
{
   /// <summary>
   /// Button that starts a drag carrying "Controle;" + Fonction once enough left-button movement
   /// has accumulated.
   /// </summary>
   public class POBoutonDropable : Button
   {
      private Point mPosition;
      private int mDeltaMouse;

      public string Fonction
      {
         set { mFonction = value; }
         get { return mFonction; }
      }
      private string mFonction = "";

      public POBoutonDropable()
      {
         this.MouseMove += new MouseEventHandler(EventMouseMove);
         this.MouseLeave += new EventHandler(EventMouseLeave);
      }

      /// <summary>
      ///  Lance le drag and drop du controle au dela de 40 pixels de mouvement cumule de la souris sur les 2 axes
      /// </summary>
      /// <param name="_sender">component declencheur</param>
      /// <param name="_args">argument evenement</param>
      private void EventMouseMove(object _sender, MouseEventArgs _args)
      {
         if (_args.Button == MouseButtons.Left)
         {
            // A step over 20 px on one axis counts as 0, so a jump from a stale mPosition adds
            // nothing. For example, three moves of 8 px X + 7 px Y total 45, and the drag starts
            // on the third.
            int lDeltaX = _args.X - mPosition.X;
            lDeltaX = lDeltaX > 0 ? lDeltaX : -lDeltaX;

            // limitation du delta sur l'axe X pour limiter les problemes de reponse
            if (lDeltaX > 20)
            {
               lDeltaX = 0;
            }

            int lDeltaY = _args.Y - mPosition.Y;
            lDeltaY = lDeltaY > 0 ? lDeltaY : -lDeltaY;

            // limitation du delta sur l'axe Y pour limiter les problemes de reponse
            if (lDeltaY > 20)
            {
               lDeltaY = 0;
            }

            // calcul du mouvement de souris depuis la derniere detection
            mDeltaMouse += lDeltaX + lDeltaY;

            // sauvegarde de la position
            mPosition = _args.Location;

            // lance le drag and drop au dela d'un mouvement de 40 pixels 
            if (mDeltaMouse > 40)
            {
               // mDeltaMouse is reset only in EventMouseLeave.
               DoDragDrop("Controle;" + mFonction, DragDropEffects.Copy);
            }
         }
      }

      /// <summary>
      /// Gestion de l'evenement sur la sortie du controle
      /// </summary>
      /// <param name="_sender">compoenent declencheur</param>
      /// <param name="_args">argument evenement</param>
      private void EventMouseLeave(object _sender, EventArgs _args)
      {
         // Leaving the button discards the accumulated movement, so a drag needs 40 px gathered
         // over the button.
         mDeltaMouse = 0;
      }
   }
}
