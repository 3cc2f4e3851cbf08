/*
 * Builds station orders for inputs 0 to 3: ZCONFEF sets an input's edge letter, ZFREQ reads one
 * input and lets its sensor decode the reply, and ZPEF starts an acquisition whose interval
 * becomes a period and a base.
 */
using System;
using BraveRen;

namespace WOCommandeBrarenia
{
	/// <summary>
	/// Description de WOCmdBrareniaEFConfigure.
	/// </summary>
	public class WOCmdBrareniaEFConfigure : WOCommande
	{
		public WOCmdBrareniaEFConfigure(byte _numeroEntree, bool _frontDescendant)
			:base("ZCONFEF ")
		{
			if (_numeroEntree<0 || _numeroEntree>3)
			{
				throw(new System.ArgumentOutOfRangeException("_numeroEntree incorrect"));
			}
			// Input 2 with a falling edge gives "ZCONFEF 2 D".
			m_Commande=m_Commande+System.Convert.ToString(_numeroEntree)+" ";
			m_Commande=m_Commande+(_frontDescendant?"D":"M");
		}
	}

	public class WOCmdBrareniaEF_FREQ : WOCommandeEtRetour
	{
		private WOEntreeCapteur m_EntreeCapteur;
		public WOCmdBrareniaEF_FREQ(WOEntreeCapteur _entree,BraveRenStation _station)
			:base("ZFREQ",_station,2,0,0)
		{
			// Input 0 gives "ZFREQ 0 1".
			m_Commande+=" "+System.Convert.ToString(_entree.NumeroEntree)+" 1";
			m_EntreeCapteur=_entree;
		}

		protected override void Traitement()
		{
			if(((BraveRenStation)(object)m_Appareil).RenvoieBIN)
			{
				m_EntreeCapteur.Capteur.TraiteByte(m_EntreeCapteur,m_ByteRetour);
			}
			else
			{
				m_EntreeCapteur.Capteur.TraiteCaractere(m_EntreeCapteur,m_StrRetour);
			}
			base.Traitement ();
		}

	}

	public class WOCmdBrareniaEF_PEF : WOCmdBrareniaAcquisition
	{
		private int m_Periode;
		private int m_Base;
		public WOCmdBrareniaEF_PEF(byte _numeroEntree, long _intervalleMesure, long _nombrePointsMesure)
			:base("ZPEF",50000,30000,_intervalleMesure,_nombrePointsMesure)
		{
			if (_numeroEntree>3 || _numeroEntree <0)
			{
				throw(new System.ArgumentException("Le numéro d'entrée est incorrect"));
			}
			// The limit's message treats 65000000 as 65000 ms.
			if (_intervalleMesure>65000000L)
			{
				throw(new WOExceptionValidationAcquisition("Intervalle de mesure doit être inférieur à 65000 ms"));
			}
			if (_intervalleMesure<=1000*1000)
			{
				// 500000 gives period 500 with base 1.
				m_Periode=System.Convert.ToInt32(_intervalleMesure/1000);
				m_Base=1;  // microsecondes
			}
			else
			{
				int _millisecondes=System.Convert.ToInt32(_intervalleMesure/1000);
				int iMinMs=System.Convert.ToInt32(m_IntervalleMinimum/1000);
				// Later matches overwrite earlier ones, so the result is the highest p with a
				// divisor, then its highest b: 2000 gives p=1000, b=2. With no match, both stay 0.
				for (int p=iMinMs;p<=1000;p++)
				{
					for (int b=1;b<=65;b++)
					{
						if (_millisecondes%(p*b)==0)
						{
							m_Periode=p;
							m_Base=b;
						}
					}
				}
			}
			// Gives "ZPEF points period base", e.g. "ZPEF 10 1000 2".
			m_Commande=m_Commande+" "+System.Convert.ToString(_nombrePointsMesure)+" "+System.Convert.ToString(m_Periode)+" "+System.Convert.ToString(m_Base);

		}
	}
}
