/*
 * Builds a capsule whose single Front input turns a reading into a length by multiplying it by a
 * step and clamping it to -1..1. The input creates its own WOMesureCapsuleFourchette and passes
 * itself in, so the two refer to each other. Initialising that measure resets the length to zero.
 */
using System;
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleFourchetteDouble.
	/// </summary>
	public class WOMesureCapsuleFourchette : WOMesureCapteur
	{
		WOEntreeFourchette	m_Entree;
		
		public WOMesureCapsuleFourchette( string _nomMesure, BraveRenGrandeur _grandeur, WOEntreeFourchette _entree ) :
			base( _nomMesure, _grandeur )
		{
			// A null input is rejected here, so InitialiseMesure can call RAZDistance without a
			// check.
			if( null == _entree )
				throw new ArgumentNullException();
			m_Entree = _entree;
		}
		
		public override void InitialiseMesure() 
		{
			base.InitialiseMesure();
			m_Entree.RAZDistance();
		}
	}
	
	public class WOEntreeFourchette : WOEntreeCapteur
	{
		private double m_Pas = 0.0035;
   		public double Pas
   		{
      		get{ return m_Pas; }
      		set{ m_Pas = value; }
   		}
   		
		public WOEntreeFourchette( WOCapsuleFourchetteDouble _capsule ) :
			base( _capsule, E_TypeEntree.Front, 0, -1, 1 ) 
		{
			m_Mesure = new WOMesureCapsuleFourchette( "", null, this );
			m_Grandeur = new WOGLongueur();
			m_Lecture = 0;
		}
		
		public override double TraiteLecture( double _lecture )
		{
			// With the default step, a reading of 100 gives 0.35, and a reading of 400 gives 1.4,
			// which is clamped to 1.
			m_Lecture = m_Pas * _lecture;
			if( m_Lecture > m_ValeurHaute )
				m_Lecture = m_ValeurHaute;
			else if( m_Lecture < m_ValeurBasse )
				m_Lecture = m_ValeurBasse;
			return m_Lecture;
		}
		
		public void RAZDistance()
		{
			m_Lecture = 0;
		}
		
	}
	
	public class WOCapsuleFourchetteDouble : BraveRenCapsule
	{
		private bool m_AfficheAvertissement = true;
   		public bool AfficheAvertissement
   		{
      		get{ return m_AfficheAvertissement; }
      		set{ m_AfficheAvertissement = value; }
   		}

		public WOCapsuleFourchetteDouble( BraveRenStation _station, byte _numeroBaseEntree ) : base( _station, "Fourchette double", 1, _numeroBaseEntree )
		{
			// Slot 0 gets the custom fork input in place of a generic one.
			m_Entrees[ 0 ] = new WOEntreeFourchette( this );
			m_ValeurReconnaissance = 220;
			m_TypeMesure = "Fourchette double";
			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
		}
	}
}
