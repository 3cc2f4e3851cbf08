/*
 * Plain holder of an integer index and three float coefficients, all public fields.
 */
namespace Fensanix.AfficheGraphe.Courbes
{
	internal class POCoefficients
	{
		public int		m_index;
		public float	m_a;
		public float	m_b;
		public float	m_c;

		public POCoefficients()
		{
		}
	}
};
