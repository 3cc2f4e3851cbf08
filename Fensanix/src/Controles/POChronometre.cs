using System;
using System.Windows.Forms;
using System.Drawing;
using DaltaTec;

namespace Fensanix.Controles
{
    public class POChronometre : Panel
    {
        /// <summary>
        /// Temps écoulé en secondes depuis le lancement.
        /// </summary>
        private long m_TempsEcoule;

        /// <summary>
        /// Timer du chrono
        /// </summary>
        private Timer m_Timer;

        /// <summary>
        /// Secondes
        /// </summary>
        private int m_Secondes;

        /// <summary>
        /// Minutes
        /// </summary>
        private int m_Minutes;

        /// <summary>
        /// Heures
        /// </summary>
        private int m_Heures;

        /// <summary>
        /// Jours
        /// </summary>
        private int m_Jours;

        public POChronometre()
        {
            Paint += EventPaint;
            m_Timer = new Timer();
            m_Timer.Tick += EventChangeAffichage;
            Font = new Font("Arial", 20);

            // Double buffering avoids flicker from the full background fill on every one-second
            // repaint.
            DoubleBuffered = true;
        }// fin Constructeur POChronometre

        /// <summary>
        /// Lancer le chronomètre
        /// </summary>
        public void Start()
        {
            // Start always restarts from zero and does not resume.
            m_TempsEcoule = m_Jours = m_Minutes = m_Secondes = m_Heures = 0;
            m_Timer.Interval = 1000;

            // Start may be called from a non-UI thread, so the timer start and the repaint are
            // marshalled onto the control's thread, whose message loop makes the timer tick.
            this.InvokeIfNeeded(() =>
            {
                m_Timer.Start();
                Invalidate();
                Update();
            });
        }// fin méthode Start

        /// <summary>
        /// Arrêter le chronomètre
        /// </summary>
        public void Stop()
        {
            m_Timer.Stop();
            // The interval is reset while stopped, and Start sets it back to 1000 ms. With a
            // stopped timer this has no visible effect.
            m_Timer.Interval = 100;
            this.InvokeIfNeeded(() =>
            {
                Invalidate();
                Update();
            });
        }// fin méthode Stop

        /// <summary>
        /// Changer l'affichage du chrono
        /// </summary>
        private void EventChangeAffichage(Object _sender, EventArgs _args)
        {
            // The count relies on one tick per second. A Forms timer can drift, so the elapsed
            // time is approximate.
            m_TempsEcoule++;
            m_Secondes++;

            if (m_Secondes == 60)
            {
                m_Minutes++;
                m_Secondes = 0;
            }
            if (m_Minutes == 60)
            {
                m_Heures++;
                m_Minutes = 0;
            }
            // Hours wrap at 24 into m_Jours, and days are never shown. The display therefore
            // restarts at 00:00:00 after a full day.
            if (m_Heures == 24)
            {
                m_Jours++;
                m_Heures = 0;
            }
            Invalidate();
            Update();
        }// fin EventChangeAffichage

        /// <summary>
        /// Evènement déclanché par le control à l'occasion d'un Paint.
        /// </summary>
        private void EventPaint(Object _sender, PaintEventArgs _args)
        {
            Graphics gri = _args.Graphics;
            gri.FillRectangle(new SolidBrush(BackColor), ClientRectangle);

            // While stopped, the panel always shows zeros in a translucent green, and it does not
            // show the last elapsed time.
            if (m_Timer.Enabled == false)
            {
                String s = "00:00:00";
                SizeF sf = gri.MeasureString(s, Font);
                gri.DrawString(s, Font, new SolidBrush(Color.FromArgb(175, Color.Green)), new PointF(Width / 2 - sf.Width / 2, Height / 2 - sf.Height / 2));
                return;
            }
            else
            {
                String s = m_Heures.ToString("00") + ":" + m_Minutes.ToString("00") + ":" + m_Secondes.ToString("00");
                SizeF sf = gri.MeasureString(s, Font);
                gri.DrawString(s, Font, new SolidBrush(ForeColor), new PointF(Width / 2 - sf.Width / 2, Height / 2 - sf.Height / 2));
            }
        }// fin méthode EventPaint
    }// fin classe POChronometre
}// fin namespace
