using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Pelretro {
	public static class MessageHandler {
		/// <summary>
		/// Waits the given milliseconds while the message loop of the calling thread keeps running.
		/// </summary>
		public static void DoEvents(int milliseconds) {
			Stopwatch watch = Stopwatch.StartNew();
			do {
				Application.DoEvents();
				Thread.Sleep(1);
			} while(watch.ElapsedMilliseconds < milliseconds);
		}
	}
}
