/*
 * Maps each raw reading linearly, as a low value plus Coefficient times the reading, before the
 * base processing. GetPointLectureSeuilSynchronisation does the reverse and turns a value back
 * into a reading point.
 */
using System;
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de BraveRenCapsuleEntreeModifiable.
	/// </summary>
	public class BraveRenCapsuleEntreeModifiable : WOEntreeCapteurModifiable
	{
		protected int m_PointLecture;
		protected double m_Coefficient;
		
		public int PointLecture
		{
			get { return m_PointLecture; }
		}
		
		internal double Coefficient
		{
			get{ return m_Coefficient; }
			set{ m_Coefficient = value; }
		}
		
		public BraveRenCapsuleEntreeModifiable( BraveRenCapteur _capteur, E_TypeEntree _typeEntree, int _numeroEntree, double _valeurBasse, double _valeurHaute ) :
			base( _capteur, _typeEntree, _numeroEntree, _valeurBasse, _valeurHaute )

		{}
		
		public override double TraiteLecture( double _lecture ) 
		{
			// Convert.ToInt32 rounds half to even, so a reading of 2.5 stores 2.
			m_PointLecture = Convert.ToInt32( _lecture ); 
			if( !EntreeModifie )
				return base.TraiteLecture( m_ValeurBasse + m_Coefficient * _lecture );
			else
				return base.TraiteLecture( m_SauveValeurBasse + m_Coefficient * _lecture );
		}
		
		/// <summary>
		/// Inverts TraiteLecture and picks the low value by EntreeModifie in the same way. A zero
		/// Coefficient makes the quotient infinite, and Convert.ToInt32 then throws
		/// OverflowException.
		/// </summary>
		public virtual int GetPointLectureSeuilSynchronisation( double _valeur )
		{
			if( EntreeModifie )
				return Convert.ToInt32( (
				( _valeur - m_ValeurBasse - m_Decalage ) / m_CoefficientGrandeur
				+ m_ValeurBasseModifie - m_SauveValeurBasse
				) / m_Coefficient );
			else
				return Convert.ToInt32( ( _valeur - m_Decalage - m_ValeurBasse ) / m_Coefficient );
		}
	}
}
