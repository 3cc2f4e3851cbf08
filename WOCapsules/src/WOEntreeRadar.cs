/*
 * Converts a radar count to a length with a fixed formula.
 */
using System;
using BraveRen;

namespace WOCapsules
{
	public class WOEntreeRadar : BraveRenCapsuleEntree
	{
		public WOEntreeRadar(WOCapsuleRadar _capsule)
			: base(_capsule, WOEntreeCapteur.E_TypeEntree.Analogique, 0, 0.0, 3.0)
		{
		}

		public override double TraiteLecture(double _lecture)
		{
			m_PointLecture = Convert.ToInt32(_lecture);
            // Bypasses the base scaling: count 400 gives (0.01 + 0.00032) × 170 ≈ 1.754.
            m_Lecture = (_lecture * 0.000025 + 0.00032) * 170;
			return m_Lecture;
		}
	}
}
