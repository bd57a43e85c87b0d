using System;
using System.Threading;

namespace Pelretro {
	/// <summary>
	/// Takes a Monitor lock for the span of a using block; re-entrant on the owning thread.
	/// </summary>
	public static class ThreadLock {
		public static IDisposable Lock(object lockObject) {
			Monitor.Enter(lockObject);
			return new Releaser(lockObject);
		}

		private sealed class Releaser : IDisposable {
			private object lockObject;

			public Releaser(object lockObject) {
				this.lockObject = lockObject;
			}

			public void Dispose() {
				object o = Interlocked.Exchange(ref lockObject, null);
				if(o != null) Monitor.Exit(o);
			}
		}
	}
}
