/*
 * Sets up a capsule with one Front counting input spanning 0 to 1000, shown as a frequency.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleFront : BraveRenCapsule
	{
		public WOCapsuleFront(BraveRenStation _station, byte _numeroBaseEntree)
			: base(_station, "Front", 1, _numeroBaseEntree)
		{
			// Replaces the analogue input made by the base constructor; no InitialiseEntrees call
			// follows.
			m_Entrees[0] = new BraveRenCapsuleEntree(this, WOEntreeCapteur.E_TypeEntree.Front, _numeroBaseEntree, 0, 1000);
			m_Entrees[0].Grandeur = new WOGFrequence();
			((BraveRenCapsuleEntree)m_Entrees[0]).Grandeur.Precision = 1;
			m_ValeurReconnaissance = 30;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Front;
		}

		/// <summary>
		/// Delegates unchanged, so counts decode as 16-bit little-endian.
		/// </summary>
		public override double TraiteByte(WOEntreeCapteur _entree, byte[] _bytes)
		{
			return base.TraiteByte(_entree, _bytes);
		}
	}
}
