/*
 * These tests check InvokeIfNeeded in two cases. On a control that needs no marshalling, it runs
 * the action directly on the calling thread. From another thread, it runs the action on the
 * window's own message-loop thread and waits for it to finish before returning.
 */
using System;
using System.Threading;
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
            // This control never gets a handle, so InvokeRequired stays false and the action runs
            // synchronously.
            using (Control t_control = new Control())
            {
                t_control.InvokeIfNeeded<int>(delegate(int _v) { t_valeur = _v; }, 7);
            }
            Assert.Equal(7, t_valeur);
        }

        [Fact]
        public void InvokeIfNeeded_FromAnotherThreadRunsTheActionOnTheWindowThreadBeforeReturning()
        {
            Form t_fenetre = null;
            int t_threadFenetre = 0, t_threadAction = -1, t_valeur = 0;
            bool t_vuApresRetour = false;
            // Set from Shown, so the window's handle and message loop exist before any
            // cross-thread call.
            ManualResetEvent t_prete = new ManualResetEvent(false);
            Thread t_ui = new Thread(delegate()
            {
                t_fenetre = new Form();
                t_fenetre.Shown += delegate { t_prete.Set(); };
                t_threadFenetre = Thread.CurrentThread.ManagedThreadId;
                Application.Run(t_fenetre);
            });
            // WinForms windows need a single-threaded apartment.
            t_ui.SetApartmentState(ApartmentState.STA);
            t_ui.Start();
            try
            {
                Assert.True(t_prete.WaitOne(60000));
                t_fenetre.InvokeIfNeeded(delegate { t_threadAction = Thread.CurrentThread.ManagedThreadId; });
                // Read straight after the call: it is true only if the action had already run, so
                // the call waited.
                t_vuApresRetour = t_threadAction != -1;
                // The value is stored only on the window's thread, so 7 proves both the argument
                // and the thread.
                t_fenetre.InvokeIfNeeded<int>(delegate(int _v) { if (Thread.CurrentThread.ManagedThreadId == t_threadFenetre) t_valeur = _v; }, 7);
            }
            finally
            {
                // Close is posted to the window's thread; that ends Application.Run so Join can
                // return.
                if (t_fenetre != null) t_fenetre.BeginInvoke(new MethodInvoker(t_fenetre.Close));
                t_ui.Join(60000);
            }
            Assert.True(t_vuApresRetour);
            Assert.Equal(t_threadFenetre, t_threadAction);
            Assert.Equal(7, t_valeur);
        }
    }
}
