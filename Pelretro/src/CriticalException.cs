/*
 * Exception type that IsCritical counts as critical, so RethrowCritical lets it escape.
 */
using System;

namespace Pelretro {
	public class CriticalException : Exception {
		public CriticalException() { }

		public CriticalException(string message) : base(message) { }

		public CriticalException(string message, Exception inner) : base(message, inner) { }
	}
}
