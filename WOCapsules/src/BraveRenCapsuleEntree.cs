/*
 * Maps a raw count linearly onto an input's range, with low + coefficient × count, and keeps the
 * rounded raw count so a value can be converted back to a count.
 */
using System;
using BraveRen;

namespace WOCapsules
{
	public class BraveRenCapsuleEntree : WOEntreeCapteur
	{
		protected int m_PointLecture;
		protected double m_Coefficient;

		public int PointLecture
		{
			get { return m_PointLecture; }
        }

        internal double Coefficient
        {
            get { return m_Coefficient; }
            set { m_Coefficient = value; }
        }

        public BraveRenCapsuleEntree(BraveRenCapteur _capteur, E_TypeEntree _typeEntree, int _numeroEntree, double _valeurBasse, double _valeurHaute)
            : base(_capteur, _typeEntree, _numeroEntree, _valeurBasse, _valeurHaute)
        {
        }

        /// <summary>
        /// Example: low -20, coefficient 0.01 and count 2000 give -20 + 20 = 0 before the base
        /// processing.
        /// </summary>
        public override double TraiteLecture(double _lecture)
        {
            m_PointLecture = Convert.ToInt32(_lecture);
            return base.TraiteLecture(m_ValeurBasse + m_Coefficient * _lecture);
        }

        /// <summary>
        /// Inverts the scaling, taking the offset off first; a zero coefficient gives an infinite
        /// or NaN quotient, and Convert.ToInt32 then throws OverflowException.
        /// </summary>
        public virtual int GetPointLectureSeuilSynchronisation(double _valeur)
        {
            return Convert.ToInt32((_valeur - m_Decalage - m_ValeurBasse) / m_Coefficient);
        }

    }
}
