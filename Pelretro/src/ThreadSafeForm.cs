using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelretro {
	/// <summary>
	/// A form that can be shown, hidden and closed from any thread: the call moves onto the form's
	/// own thread. All open instances are kept so that HideAll can hide them at once.
	/// </summary>
	public class ThreadSafeForm : Form {
		private static List<ThreadSafeForm> instances = new List<ThreadSafeForm>();

		public ThreadSafeForm() {
			lock(instances) {
				instances.Add(this);
			}
		}

		public static void HideAll() {
			foreach(ThreadSafeForm form in instances.ToArrayThreadSafe()) {
				form.Hide();
			}
		}

		public new void Show() {
			if(InvokeRequired) Invoke(new MethodInvoker(base.Show)); else base.Show();
		}

		public new void Hide() {
			if(IsDisposed) return;
			if(InvokeRequired) Invoke(new MethodInvoker(base.Hide)); else base.Hide();
		}

		public new void Close() {
			if(IsDisposed) return;
			if(InvokeRequired) Invoke(new MethodInvoker(base.Close)); else base.Close();
		}

		protected override void Dispose(bool disposing) {
			lock(instances) {
				instances.Remove(this);
			}
			base.Dispose(disposing);
		}
	}
}
