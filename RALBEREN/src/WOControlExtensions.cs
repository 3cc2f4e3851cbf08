/*
 * Runs a delegate for a control. When the caller is not on the control's thread it goes through
 * the blocking Control.Invoke; otherwise it is called directly. The generic overload passes one
 * argument.
 */
using System;
using System.Windows.Forms;
using BraveRen;

namespace RALBEREN
{
	public delegate void WOAction();

	public delegate void WOAction<T>(T arg);

	public static class WOControlExtensions
	{
		
		public static void InvokeIfNeeded(this Control _control, WOAction _action)
		{
			if (_control.InvokeRequired)
			{
				_control.Invoke((Delegate)_action);
				return;
			}

			_action();
		}
		
		public static void InvokeIfNeeded<T>(this Control _control, WOAction<T> _action, T _arg)
		{
			if (_control.InvokeRequired)
			{
				_control.Invoke((Delegate)_action, _arg);
				return;
			}

			_action(_arg);
		}
	}
}
