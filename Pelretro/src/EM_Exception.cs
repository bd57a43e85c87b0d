/*
 * Exception helpers. Rethrow first calls the runtime's non-public InternalPreserveStackTrace by
 * reflection, so the original stack trace survives the new throw. RethrowCritical uses
 * IsCritical's fixed type list to let only those exceptions escape. ContainsException and
 * GetFullMessage walk the InnerException chain from the outer exception inward.
 */
using System;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.Linq;

namespace Pelretro {
	public static class EM_Exception {
		public static void PreserveStackTrace(this Exception ex) {
			typeof(Exception).GetMethod("InternalPreserveStackTrace", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ex, null);
		}

		public static void Rethrow(this Exception ex) {
			ex.PreserveStackTrace();
			throw ex;
		}

		public static void RethrowCritical(this Exception ex) {
			if(ex.IsCritical()) { ex.Rethrow(); }
		}

		public static bool IsCritical(this Exception ex) {
			return
				   ex is OutOfMemoryException
				|| ex is AppDomainUnloadedException
				|| ex is BadImageFormatException
				|| ex is CannotUnloadAppDomainException
				|| ex is InvalidProgramException
				|| ex is ThreadAbortException
				|| ex is CriticalException;
		}

		public static bool ContainsException(this Exception ex, Type exceptionType) {
			while(ex != null) {
				// IsAssignableFrom also matches derived types, so asking for IOException finds a
				// FileNotFoundException nested two levels down.
				if(exceptionType.IsAssignableFrom(ex.GetType())) { return true; }

				ex = ex.InnerException;
			}

			return false;
		}

		public static string GetFullMessage(this Exception ex) {
			var sb = new StringBuilder();
			Exception currException = ex;
			int exceptionLevel = 0;

			// The header is best effort: if any lookup throws, the remaining header lines are
			// dropped, but the exception chain is still written.
			try {
				sb.AppendLine("\tExecuting Assembly: " + Assembly.GetEntryAssembly().GetName().FullName);
				sb.AppendLine("\tProcessId: " + Process.GetCurrentProcess().Id);
				sb.AppendLine("\tManagedThreadId: " + Thread.CurrentThread.ManagedThreadId);

				DateTime now = DateTime.Now;
				sb.AppendLine("\tExact time: " + string.Format("{0}.{1:D3}", now.ToLongTimeString(), now.Millisecond));
			} catch {
			}

			while(currException != null) {
				// The blank line separates each level from the header or the previous level.
				if(sb.Length > 0) {
					sb.AppendLine();
				}

				sb.AppendLine("Exception level #" + exceptionLevel);
				sb.AppendLine("  " + currException.GetType().FullName + "(\"" + currException.Message + "\")");
				sb.Append("  " + currException.StackTrace);
				currException = currException.InnerException;

				exceptionLevel++;
			}

			// exceptionLevel stays 0 only when ex is null, because the loop then runs no pass; the
			// header lines are still included.
			if(exceptionLevel == 0) {
				sb.AppendLine("No exception.");
			}

			return sb.ToString();

		}
	}
}
