using System;
using BraveRen;

namespace WOCommandeBrarenia
{
	/// <summary>
	/// Description de WOCmdBrareniaCODINC.
	/// </summary>
	public class WOCmdBrareniaCODINC : WOCmdBrareniaAcquisition
	{
		// Debut de mesure = exprime l'offset entre le dernier point de mesure et le premier de cet acquisition
		// l'offset des points de mesure est ensuite calcule en fonction du premier point
		private double m_Debut=-1.0;
		public double Debut
		{
			get { return m_Debut; }
			set { m_Debut = value; }
		}
		public bool m_MesurePrise=false;

		public WOCmdBrareniaCODINC()
			: base("ZCODINC", 0, 2, 0, 2)
		{
			// Debut stays -1 until a start offset is set.
			m_Debut=-1.0;
            m_MesurePrise = false;
		}
	}

	public class WOCmdBrareniaCODINCStop : WOCommandeEtRetour
	{
		private int	m_NombreMesures;
		public int NombreMesures {
			get {return m_NombreMesures;}
		}
		public WOCmdBrareniaCODINCStop(WOAppareil _appareil):
			base("ZSCODINC",_appareil,2,0,0)
		{
			m_NombreMesures=0;
		}
		
		protected override void Traitement ()
		{
			// Count is little-endian from the two reply bytes, read in both reply modes: 0x10,
			// 0x02 give 528.
			m_NombreMesures = System.Convert.ToInt32((byte)m_ByteRetour[0]+(byte)m_ByteRetour[1]*256);
			
		}
	}
}
