/*
 * Starts the Windows Forms program as a single-instance application using the Visual Basic
 * application framework. The command-line arguments are copied into a string array and passed to
 * the main window when the framework asks for its main form.
 */
namespace Fensanix
{
    using Microsoft.VisualBasic.ApplicationServices;
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] _args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FensanixApplication application = new FensanixApplication();
            application.Run(_args);
        }

        private class FensanixApplication : WindowsFormsApplicationBase
        {
            public FensanixApplication()
            {
                // Limits the program to one running instance.
                this.IsSingleInstance = true;
            }

            protected override void OnCreateMainForm()
            {
                string[] CommandLineArgs = new string[this.CommandLineArgs.Count];
                this.CommandLineArgs.CopyTo(CommandLineArgs, 0);
                base.MainForm = new POFenetrePrincipale(CommandLineArgs);
            }
        }
    }
}
