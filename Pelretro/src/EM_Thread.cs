using System;
using System.Threading;

namespace Pelretro {
	public static class EM_Thread {
		/// <summary>
		/// Tries to join a thread. If it is joined the method returns true otherwise
		/// the thread will be aborted and false is returned.
		/// </summary>
		public static bool TimeoutJoin(this Thread thread, int millisecondsTimeout, EventWaitHandle eventWaitHandle = null) {
			if(eventWaitHandle != null) {
				eventWaitHandle.Set();
			}

			try {
				thread.Join(millisecondsTimeout);
			} catch(Exception ex) {
				WinFormsUnhandledExceptionHandler.Instance.HandleException(new Exception("Exception bei \"thread.Join(millisecondsTimeout);\"", ex), false, false);
			}

			if(thread.IsAlive) {
				thread.Abort();

				return false;
			} else {
				return true;
			}
		}
	}
}
