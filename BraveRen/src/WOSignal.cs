/*
 * Describes a signal by its type, amplitude, frequency, offset and an optional pattern of samples,
 * as plain settable properties with no checks; a new instance is Continu, with zeros and a null
 * Motif.
 */
namespace BraveRen
{
    public class WOSignal
    {
        public WOSignal()
        {
        }

#region Enumerations
        public enum E_Type { Continu, Sinusoïdal, Carre, Triangulaire, Autre };
#endregion

#region Proprietes
        public E_Type TypeSignal
        {
            get { return m_TypeSignal; }
            set { m_TypeSignal = value; }
        }

        public double Amplitude
        {
            get { return m_Amplitude; }
            set { m_Amplitude = value; }
        }

        public double Frequence
        {
            get { return m_Frequence; }
            set { m_Frequence = value; }
        }

        public double Decalage
        {
            get { return m_Decalage; }
            set { m_Decalage = value; }
        }

        /// <summary>
        /// Motif hands out and stores the array itself, so changes made through either reference
        /// are seen by both.
        /// </summary>
        public double[] Motif
        {
            get { return m_Motif; }
            set { m_Motif = value; }
        }
#endregion

#region Attributs
        
        private E_Type m_TypeSignal;
        private double m_Amplitude;
        private double m_Frequence;
        private double m_Decalage;
        private double[] m_Motif;
        
#endregion
    }
}
