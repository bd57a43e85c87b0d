using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Pelretro {
	public static class ProcessInfo {
		/// <summary>
		/// True for a Windows process in session 0 without an interactive desktop, as services run.
		/// Elsewhere (desktop sessions, Mono on Linux, where UserInteractive is always false) it is false.
		/// </summary>
		public static bool RunningAsService {
			get {
				if(Environment.OSVersion.Platform != PlatformID.Win32NT) return false;
				return SystemProcessInfo.TerminalServerSessionId == 0 && Environment.UserInteractive == false;
			}
		}

		public static string GetMemoryInfo(bool collectGarbage) {
			if(collectGarbage) {
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
			StringBuilder sb = new StringBuilder();
			using(Process p = Process.GetCurrentProcess()) {
				sb.AppendFormat("GC total memory: {0:N0} bytes", GC.GetTotalMemory(false)).AppendLine();
				sb.AppendFormat("Working set: {0:N0} bytes, peak: {1:N0} bytes", p.WorkingSet64, p.PeakWorkingSet64).AppendLine();
				sb.AppendFormat("Private memory: {0:N0} bytes, virtual: {1:N0} bytes", p.PrivateMemorySize64, p.VirtualMemorySize64).AppendLine();
				sb.AppendFormat("Handles: {0}, threads: {1}", p.HandleCount, p.Threads.Count);
			}
			return sb.ToString();
		}
	}

	public static class SystemProcessInfo {
		/// <summary>
		/// The Terminal Services session of this process; 0 where there are no sessions.
		/// </summary>
		public static int TerminalServerSessionId {
			get {
				using(Process p = Process.GetCurrentProcess()) {
					try {
						return p.SessionId;
					} catch(Exception) {
						return 0;
					}
				}
			}
		}
	}
}
