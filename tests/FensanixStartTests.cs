using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// The start of the program: the main window as Program builds it (POFenetrePrincipale with the
    /// command-line arguments), shown so its Load runs. There is no licence key, so it is light mode.
    /// </summary>
    public class FensanixStartTests
    {
        private static object Champ(object _objet, string _nom)
        {
            return _objet.GetType().GetField(_nom, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_objet);
        }

        private static POFenetrePrincipale Demarre(params string[] _args)
        {
            POFenetrePrincipale t_fenetre = new POFenetrePrincipale(_args);
            t_fenetre.Show();
            Application.DoEvents();
            return t_fenetre;
        }

        private static void Ferme(POFenetrePrincipale _fenetre)
        {
            // Closing a modified document would ask whether to save it.
            ((PODocument)Champ(_fenetre, "m_Document")).Modifie = false;
            _fenetre.Close();
            _fenetre.Dispose();
        }

        [Fact]
        public void SansCle_LaFenetreSOuvreEnModeLightAvecGrapheAcquisitionPlusEtTableur()
        {
            POFenetrePrincipale t_f = Demarre();
            try
            {
                Assert.Equal("Nouveau document - Fensanix Light", t_f.Text);
                Assert.True(((Control)Champ(t_f, "m_ImageModLight")).Visible);
                Assert.False(((Control)Champ(t_f, "m_AppareilControl")).Visible);
                Assert.False(((PODocument)Champ(t_f, "m_Document")).Modifie);

                TabControl t_onglets = (TabControl)Champ(t_f, "m_TabGraphes");
                Assert.Equal(2, t_onglets.TabCount);
                Assert.IsType<POGrapheAcquisition>(t_onglets.TabPages[0].Controls[0]);
                Assert.Empty(t_onglets.TabPages[1].Controls);
                // The tabs fill the left of the split (they shrank to nothing under Mono when the
                // panel was measured before the window was shown).
                SplitContainer t_split = (SplitContainer)Champ(t_f, "m_SplitPrincipal");
                Assert.Equal(t_split.Panel1.Size.Width - 3, t_onglets.Width);
                Assert.Equal(t_split.Panel1.Size.Height, t_onglets.Height);
                Assert.IsType<POTableur>(t_split.Panel2.Controls[0]);

                foreach (string t_bouton in new[] { "m_BtnTemps", "m_BtnClavier", "m_BtnVoieCalculee", "m_BtnFensanixation", "m_BtnStart" })
                    Assert.True(((Control)Champ(t_f, t_bouton)).Visible, t_bouton);
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void UnFichierMddSeulArgumentSOuvreAuDemarrage()
        {
            string t_chemin = Path.Combine(Path.GetTempPath(), "FensanixStart" + Guid.NewGuid().ToString("N") + ".mdd");
            POFenetrePrincipale t_f = Demarre();
            try
            {
                // A second tab, as the '+' tab adds it, then saved under a name as "Enregistrer" does.
                TabControl t_onglets = (TabControl)Champ(t_f, "m_TabGraphes");
                t_onglets.SelectedIndex = t_onglets.TabCount - 1;
                Application.DoEvents();
                Assert.Equal(3, t_onglets.TabCount);
                ((PODocument)Champ(t_f, "m_Document")).NomFichier = t_chemin;
                Assert.True((bool)typeof(POFenetrePrincipale).GetMethod("EnregistreDonnees", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t_f, new object[] { false }));
                Ferme(t_f);

                t_f = Demarre(t_chemin);
                Assert.Equal(t_chemin + " - Fensanix", t_f.Text);
                t_onglets = (TabControl)Champ(t_f, "m_TabGraphes");
                Assert.Equal(3, t_onglets.TabCount);
                Assert.IsType<POGrapheAffiche>(t_onglets.TabPages[1].Controls[0]);
                Assert.False(((PODocument)Champ(t_f, "m_Document")).Modifie);
            }
            finally
            {
                Ferme(t_f);
                File.Delete(t_chemin);
            }
        }
    }
}
