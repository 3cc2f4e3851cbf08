/*
 * Converts raw capsule bytes into scaled readings. The constructor creates one analogue input per
 * channel. InitialiseEntrees derives each analogue input's coefficient from its range and the
 * device's bit depth. TraiteByte decodes a frame and hands the value to the input's TraiteLecture.
 * Subclasses must set ranges before calling InitialiseEntrees.
 */
using System;
using BraveRen;

namespace WOCapsules
{
	public class BraveRenCapsule : BraveRenCapteurStation
	{
		protected int m_ValeurReconnaissance;

		public BraveRenCapsule(BraveRenStation _station, string _nomCapsule, int _nombreEntree, byte _numeroBase)
            : base(_station, _numeroBase, _nomCapsule, "Zenlavex", Convert.ToInt32(_nombreEntree))
		{
			for (int l_iIndice = 0; l_iIndice < _nombreEntree; l_iIndice++)
			{
				// Inputs are spaced four apart from the base, so base 8 with two inputs gives 8
				// and 12; on a Multimex station they are renumbered 8 and 9 and named EA8 and EA9.
				m_Entrees[l_iIndice] = new BraveRenCapsuleEntree(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroBase + l_iIndice * 4, 0, 0);
				if (((WOAppareil)_station).NomAppareil == "Multimex")
				{
					((BraveRenCapsuleEntree)m_Entrees[l_iIndice]).NumeroEntree = _numeroBase + l_iIndice;
					m_Entrees[l_iIndice].NomEntree = "EA" + m_Entrees[l_iIndice].NumeroEntree.ToString();
				}
                m_Entrees[l_iIndice].DenominationEntree = _nomCapsule;
			}
		}

		/// <summary>
		/// Example: a range of -20 to 20 with CodageByte 12 gives 40 / 4096 ≈ 0.00977 per count.
		/// </summary>
		protected override void InitialiseEntrees()
		{
			foreach (WOEntreeCapteur l_Entree in m_Entrees)
			{
				if (l_Entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
				{
					// Any analogue input that is not a BraveRenCapsuleEntree is cast to
					// BraveRenCapsuleEntreeModifiable, so another input type here throws
					// InvalidCastException.
					if (l_Entree is BraveRenCapsuleEntree)
						((BraveRenCapsuleEntree)l_Entree).Coefficient = (l_Entree.ValeurHaute - l_Entree.ValeurBasse) / Math.Pow(2, m_Appareil.CodageByte);
					else
						((BraveRenCapsuleEntreeModifiable)l_Entree).Coefficient = (l_Entree.ValeurHaute - l_Entree.ValeurBasse) / Math.Pow(2, m_Appareil.CodageByte);
				}
			}
		}

		public override double TraiteByte(WOEntreeCapteur _entree, byte[] _bytes)
		{
			double l_dLecture = 0;
			switch (_entree.TypeEntree)
			{
				case WOEntreeCapteur.E_TypeEntree.Analogique:
					l_dLecture = m_Appareil.TraiteDonnees(_bytes);
					break;
				case WOEntreeCapteur.E_TypeEntree.Front:
				case WOEntreeCapteur.E_TypeEntree.compteurMultimex:
					// Counts are 16-bit little-endian: bytes {0x34, 0x12} give 4660; any other
					// input type passes 0 to TraiteLecture.
					l_dLecture = _bytes[0] + (_bytes[1] << 8);
					break;
			}
			return _entree.TraiteLecture(l_dLecture);
		}
	}
}
