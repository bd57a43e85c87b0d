/*
 * Control helpers. AdvancedInvoke runs an action on the control's UI thread and catches any
 * exception inside it. It then rethrows that exception on the calling thread, keeping its stack
 * trace through Rethrow. DoubleBuffered sets the non-public DoubleBuffered property by reflection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Pelretro {
	public static class EM_Control {

		public static void AdvancedInvoke(this Control control, Action uiAction, bool catchObjectDisposedException = true) {
			Exception uiActionException = null;
			Action BindingUiAction = new Action(() => {
				try {
					uiAction();
				} catch(Exception ex) {
					uiActionException = ex;
				}
			});

			try {
				if(control.InvokeRequired) {
					control.Invoke(BindingUiAction);
				} else {
					BindingUiAction();
				}

				// This rethrow is inside the try, so an ObjectDisposedException from the action
				// itself is also caught below.
				uiActionException.NullSafe(ex => ex.Rethrow());
			} catch(ObjectDisposedException ex) {
				if(!catchObjectDisposedException) { ex.Rethrow(); }
			}
		}

		public static void DoubleBuffered(this Control control, bool enable) {
			var doubleBufferPropertyInfo = control.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
			doubleBufferPropertyInfo.SetValue(control, enable, null);
		}
	}
}
