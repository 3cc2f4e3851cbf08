using System.Windows.Forms;
using DaltaTec;
using Xunit;

namespace Fensanix.Tests
{
    public class DaltaTecTests
    {
        [Fact]
        public void InvokeIfNeeded_RunsTheActionOnTheCallingThreadWhenNoInvokeIsRequired()
        {
            int t_valeur = 0;
            using (Control t_control = new Control())
            {
                POControlExtensions.InvokeIfNeeded<int>(t_control, delegate(int _v) { t_valeur = _v; }, 7);
            }
            Assert.Equal(7, t_valeur);
        }
    }
}
