/*
 * Runs a delegate on the thread that owns a control: directly when already on it, otherwise
 * through BeginInvoke while the caller blocks until the delegate has run. The pending result and
 * its control are held in static fields shared by every caller, so EndInvoke can complete that
 * call from elsewhere. Exceptions raised in these methods are written to the console rather than
 * rethrown.
 */
using System;
using System.Windows.Forms;

namespace DaltaTec
{
    public static class POControlExtensions
    {
        private static IAsyncResult m_Result;

        private static Control m_Control;

        public static void InvokeIfNeeded(this Control _control, POAction _action)
        {
            try
            {
                if (_control.InvokeRequired)
                {
                    m_Control = _control;
                    IAsyncResult result = _control.BeginInvoke(_action);
                    m_Result = result;
                    // Blocks until the control's thread has run the delegate; EndInvoke is not
                    // called here.
                    result.AsyncWaitHandle.WaitOne();
                    m_Result = null;
                }
                else
                {
                    _action();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erreur lors de Invoke" + e.ToString());
            }
        }

        public static void InvokeIfNeeded<T>(this Control _control, POAction<T> _action, T _arg)
        {
            try
            {
                if (_control.InvokeRequired)
                {
                    m_Control = _control;
                    IAsyncResult result = _control.BeginInvoke(_action, new Object[] { _arg });
                    m_Result = result;
                    result.AsyncWaitHandle.WaitOne();
                    m_Result = null;
                }
                else
                {
                    _action(_arg);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erreur lors de Invoke" + e.ToString());
            }
        }

        public static void EndInvoke()
        {
            if (m_Result != null)
            {
                // Acts only while a caller is blocked in the wait, because m_Result is cleared
                // afterwards.
                m_Control.EndInvoke(m_Result);
            }
        }
    }
}
