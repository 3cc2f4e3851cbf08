// Test helper shared by the device tests: starts the device simulator (stubs/simulateur/simulateur.py,
// the stand-in for the acquisition hardware) for one family on a free /dev/ttyUSB<n>, waits until
// the link exists, and on Dispose stops it (SIGTERM: it removes its link, i.e. the device is
// unplugged) and cleans up. The test process must have stubs/simulateur/ioctl_pty.so in LD_PRELOAD
// (see the README), or Mono's SerialPort cannot open the pseudo-terminal.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using BraveRen;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>Device tests share one device manager and the serial ports: they run one at a time.</summary>
    [CollectionDefinition("Appareils", DisableParallelization = true)]
    public class CollectionAppareils { }

    public sealed class SimulateurHelper : IDisposable
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int pid, int sig);

        private static int s_Suivant = 0;
        private Process m_Process;

        /// <summary>Link of the simulated device, e.g. /dev/ttyUSB0.</summary>
        public string Port { get; private set; }

        /// <summary>Starts the simulator: famille is the module name (multimex, ...), arguments
        /// its options (e.g. "--capsule", "0=80", "--signal", "0=2.5").</summary>
        public SimulateurHelper(string famille, params string[] arguments)
        {
            string t_dossier = Dossier();
            if (!File.ReadAllText("/proc/self/maps").Contains("ioctl_pty.so"))
                throw new InvalidOperationException("Le processus de test doit être lancé avec LD_PRELOAD="
                    + Path.Combine(t_dossier, "ioctl_pty.so") + " (gcc -shared -fPIC -O2 -o stubs/simulateur/ioctl_pty.so stubs/simulateur/ioctl_pty.c -ldl)");
            // Each simulator of the test run gets a link name not used before in this run, so a
            // device thread left from a previous test cannot take it for its own port.
            for (int t_essai = 0; Port == null; t_essai++)
            {
                string t_port;
                lock (typeof(SimulateurHelper))
                    do t_port = "/dev/ttyUSB" + s_Suivant++; while (Directory.GetFiles("/dev", Path.GetFileName(t_port)).Length > 0);
                ProcessStartInfo t_info = new ProcessStartInfo("python3");
                t_info.Arguments = "\"" + Path.Combine(t_dossier, "simulateur.py") + "\" " + famille + " --port " + t_port;
                foreach (string t_arg in arguments)
                    t_info.Arguments += " \"" + t_arg + "\"";
                t_info.UseShellExecute = false;
                t_info.RedirectStandardOutput = true;
                t_info.EnvironmentVariables.Remove("LD_PRELOAD");
                m_Process = Process.Start(t_info);
                // The simulator prints its link once it is ready; it ends at once if the name is taken.
                Process t_process = m_Process;
                string t_lu = null;
                Thread t_lecture = new Thread(() => t_lu = t_process.StandardOutput.ReadLine());
                t_lecture.Start();
                if (t_lecture.Join(20000) && t_lu == t_port && File.Exists(t_port))
                    Port = t_port;
                else
                {
                    Dispose();
                    if (t_essai == 10)
                        throw new InvalidOperationException("Le simulateur " + famille + " n'a pas démarré");
                }
            }
        }

        private static string Dossier()
        {
            for (DirectoryInfo t_rep = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); t_rep != null; t_rep = t_rep.Parent)
            {
                string t_chemin = Path.Combine(t_rep.FullName, "stubs", "simulateur");
                if (File.Exists(Path.Combine(t_chemin, "simulateur.py")))
                    return t_chemin;
            }
            throw new FileNotFoundException("stubs/simulateur/simulateur.py");
        }

        /// <summary>The folder where every part is built, the device plug-ins among them (bin/ at the root).</summary>
        public static string Bin()
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Dossier())), "bin");
        }

        /// <summary>Waits up to a minute for the condition; fails with the message after that.</summary>
        public static void Attend(Func<bool> _condition, string _message)
        {
            for (int t_i = 0; !_condition(); t_i++)
            {
                Assert.True(t_i < 60000 / 50, _message);
                Thread.Sleep(50);
            }
        }

        /// <summary>The background readings of the input, as the device panel shows them: collected
        /// until the manager ends a background pass that gave at least one (fails after a minute).</summary>
        public static List<double> LecturesDeFond(WOEntreeCapteur _entree)
        {
            List<double> t_fond = new List<double>();
            ManualResetEvent t_fin = new ManualResetEvent(false);
            EventHandler t_finFond = (s, e) => { lock (t_fond) if (t_fond.Count > 0) t_fin.Set(); };
            WOGestionnaireAppareil.Instance.FinAcquisitionFond += t_finFond;
            try
            {
                _entree.AfficheFond = e => { lock (t_fond) t_fond.Add(e.Lecture); };
                Assert.True(t_fin.WaitOne(60000), "pas de FinAcquisitionFond après une lecture de fond");
            }
            finally
            {
                WOGestionnaireAppareil.Instance.FinAcquisitionFond -= t_finFond;
                _entree.AfficheFond = null;
            }
            lock (t_fond)
                return new List<double>(t_fond);
        }

        /// <summary>Unplugs the device: the simulator ends and its link disappears.</summary>
        public void Dispose()
        {
            if (m_Process == null) return;
            if (!m_Process.HasExited)
            {
                kill(m_Process.Id, 15);
                if (!m_Process.WaitForExit(10000))
                {
                    // Killed without its own clean-up: remove its link here.
                    m_Process.Kill();
                    m_Process.WaitForExit();
                    if (Port != null)
                        File.Delete(Port);
                }
            }
            m_Process.Dispose();
            m_Process = null;
        }
    }

    /// <summary>A Brarenia station plugged in (the simulator of the family, as model modele) and
    /// connected by the manager as the main window connects it; detection lists the plug-ins left
    /// out, nom the plug-in expected to take the station.</summary>
    public class StationBrarenia : IDisposable
    {
        public SimulateurHelper Simulateur;
        public BraveRenStation Appareil;
        public WOAppareil Deconnecte;
        public ManualResetEvent Detecte = new ManualResetEvent(false);
        public ManualResetEvent Perdu = new ManualResetEvent(false);

        public StationBrarenia(string _famille, string _detection, string _nom, string _modele, string[] _arguments)
        {
            Simulateur = new SimulateurHelper(_famille, new[] { "--modele", _modele }.Concat(_arguments).ToArray());
            try
            {
                WOGestionnaireAppareil.Instance.AppareilDetecte += EventAppareilDetecte;
                WOGestionnaireAppareil.Instance.AppareilDeconnecte += EventAppareilDeconnecte;
                WOGestionnaireAppareil.Instance.Initialise(SimulateurHelper.Bin(), _detection);
                Assert.True(Detecte.WaitOne(60000), "station non détectée");
                Assert.Equal(_nom, Appareil.NomAppareil);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void EventAppareilDetecte(object _sender, WOEventGestionnaireDetectionArgs _e)
        {
            Appareil = (BraveRenStation)_e.m_Appareil;
            Detecte.Set();
        }

        private void EventAppareilDeconnecte(object _sender, WOEventGestionnaireDetectionArgs _e)
        {
            Deconnecte = _e.m_Appareil;
            Perdu.Set();
        }

        public WOEntreeCapteur Entree(int _numero)
        {
            return Appareil.Capteurs.Where(c => c != null).SelectMany(c => c.Entrees).Single(e => e.NumeroEntree == _numero);
        }

        public void Dispose()
        {
            WOGestionnaireAppareil.Instance.AppareilDetecte -= EventAppareilDetecte;
            WOGestionnaireAppareil.Instance.AppareilDeconnecte -= EventAppareilDeconnecte;
            WOGestionnaireAppareil.Instance.FermeGestionnaire();
            Simulateur.Dispose();
        }
    }
}
