/*
 * Sets up a radar capsule whose input converts a 16-bit count with a fixed formula instead of a
 * coefficient.
 */
using System;
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleRadar : BraveRenCapsule
	{
		/// <summary>
		/// Starts at 340; the setter accepts 300 to 400 inclusive and throws otherwise.
		/// </summary>
		protected int m_VitesseSon = 340;

		public int VitesseSon
		{
			get { return m_VitesseSon; }
			set
			{
				if (value < 300 || value > 400)
					throw new ArgumentOutOfRangeException();
				m_VitesseSon = value;
			}
		}

		public WOCapsuleRadar(BraveRenStation _station, byte _numeroBaseEntree)
			: base(_station, "Radar", 1, _numeroBaseEntree)
		{
			// Replaces the default input with one whose TraiteLecture holds the conversion.
			m_Entrees[0] = new WOEntreeRadar(this);
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 3;
			m_Entrees[0].Grandeur = new WOGLongueur();
			m_ValeurReconnaissance = 85;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Radar;
			m_TypeMesure = "Radar";
		}

		/// <summary>
		/// Skips TraiteDonnees and decodes little-endian: {0x90, 0x01} gives 400.
		/// </summary>
		public override double TraiteByte(WOEntreeCapteur _entree, byte[] _bytes)
		{
			int l_iRetour = _bytes[0];
			l_iRetour += _bytes[1] << 8;
			return _entree.TraiteLecture(l_iRetour);
		}
	}
}
