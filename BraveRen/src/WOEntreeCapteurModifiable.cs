/*
 * Rescales an input to another quantity. ChangeGrandeur saves the original quantity and bounds,
 * then installs a linear map from an input range to a quantity range. TraiteLecture then applies
 * that map in place of the base offset-and-clamp, and Reset restores the saved state. Both write
 * m_Grandeur directly, so GrandeurModifie is not raised.
 */
namespace BraveRen
{
	/// <summary>
	/// Description résumée de WOEntreeCapteurModifiable.
	/// </summary>
	public class WOEntreeCapteurModifiable : BraveRen.WOEntreeCapteur
	{
		public bool EntreeModifie
		{
			get
			{
				return m_EntreeModifie;
			}
		}

		public BraveRen.BraveRenGrandeur SauveGrandeur
		{
			get
			{
				return m_SauveGrandeur;
			}
		}

		public double ValeurBasseModifie
		{
			get
			{
				return m_ValeurBasseModifie;
			}
		}

		public double ValeurHauteModifie
		{
			get
			{
				return m_ValeurHauteModifie;
			}
		}

		private bool m_EntreeModifie;
		private BraveRen.BraveRenGrandeur m_SauveGrandeur=null;
		protected double m_SauveValeurHaute;
		protected double m_SauveValeurBasse;
		protected double m_ValeurBasseModifie;
		private double m_ValeurHauteModifie;
		protected double m_ValeurBasseReelle;
		protected double m_ValeurHauteReelle;
		protected double m_CoefficientGrandeur;

		public WOEntreeCapteurModifiable(BraveRen.BraveRenCapteur _capteur, BraveRen.WOEntreeCapteur.E_TypeEntree _typeEntree, int _numeroEntree, double _valeurBasse, double _valeurHaute) : base(_capteur, _typeEntree, _numeroEntree, _valeurBasse, _valeurHaute)
		{
		}

		public void ChangeGrandeur(BraveRen.BraveRenGrandeur _grandeur, double _valeurBasseGrandeur, double _valeurHauteGrandeur, double _valeurBasseEntree, double _valeurHauteEntree)
		{
			// Only the first change since Reset saves, so chained changes still return to the
			// original state; m_Grandeur must be non-null then, since its name is read.
			if (!m_EntreeModifie) // Sauvegarde de l'état "normal" pour remettre comme il faut au cas où
			{
				m_SauveGrandeur = WOGrandeurs.NouvelleReferenceGrandeur(m_Grandeur.NomGrandeur);
				m_SauveGrandeur.NomUnite = m_Grandeur.NomUnite;
				m_SauveGrandeur.Precision = m_Grandeur.Precision;
				m_SauveGrandeur.Prefixe = m_Grandeur.Prefixe;
				m_SauveValeurBasse = m_ValeurBasse;
				m_SauveValeurHaute = m_ValeurHaute;
			}
			m_ValeurBasse = _valeurBasseGrandeur;
			m_ValeurHaute = _valeurHauteGrandeur;
			m_ValeurBasseModifie = _valeurBasseEntree;
			m_ValeurHauteModifie = _valeurHauteEntree;
			m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(_grandeur.NomGrandeur);
			m_Grandeur.NomUnite = _grandeur.NomUnite;
			m_Grandeur.Precision = _grandeur.Precision;
			m_Grandeur.Prefixe = _grandeur.Prefixe;
			m_EntreeModifie = true;
			m_Decalage = 0;
			// Example: quantity 0 to 100 over input 4 to 20 gives 100/16 = 6.25; equal input
			// bounds make this double division infinite or NaN.
			m_CoefficientGrandeur = (_valeurHauteGrandeur-_valeurBasseGrandeur)/(_valeurHauteEntree-_valeurBasseEntree);
			// Saved bounds mapped through the new scale: saved 0 to 10 with that example gives
			// 0+(0-4)*6.25 = -25, then -25+10*6.25 = 37.5.
			m_ValeurBasseReelle = _valeurBasseGrandeur+(m_SauveValeurBasse-m_ValeurBasseModifie)*m_CoefficientGrandeur;
			m_ValeurHauteReelle = m_ValeurBasseReelle+(m_SauveValeurHaute-m_SauveValeurBasse)*m_CoefficientGrandeur;
		}

		public override double TraiteLecture(double _lecture)
		{
			if (m_EntreeModifie)
			{
				// Unclamped: with that example, a reading of 12 gives (12-4)*6.25+0 = 50, plus
				// Decalage, which ChangeGrandeur zeroed.
				m_Lecture =(_lecture-m_ValeurBasseModifie)*m_CoefficientGrandeur+m_ValeurBasse+m_Decalage;
				return m_Lecture;
			}
			else
				return base.TraiteLecture(_lecture);
		}

		public void Reset()
		{
			// Needs a prior ChangeGrandeur, since m_SauveGrandeur is null until then; Decalage
			// stays at zero.
			m_ValeurHaute = m_SauveValeurHaute;
			m_ValeurBasse = m_SauveValeurBasse;
			m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(m_SauveGrandeur.NomGrandeur);
			m_Grandeur.NomUnite = m_SauveGrandeur.NomUnite;
			m_Grandeur.Precision = m_SauveGrandeur.Precision;
			m_Grandeur.Prefixe = m_SauveGrandeur.Prefixe;
			m_EntreeModifie = false;
		}
	}
}
