using System;
using System.Diagnostics;
using System.Security;

namespace Pelretro {
	/// <summary>
	/// Writes entries of one source to the Application event log. If the source can't be registered
	/// (no admin rights), showAdminMsgBox tells the user once, outside services.
	/// </summary>
	public class EventLogWriter : IDisposable {
		private const string LogName = "Application";
		private EventLog eventLog;
		private bool showAdminMsgBox;
		private bool adminMsgBoxShown = false;

		public EventLogWriter(string source, bool showAdminMsgBox) {
			this.showAdminMsgBox = showAdminMsgBox;
			eventLog = new EventLog(LogName, ".", source);
		}

		public void WriteError(string message) {
			write(message, EventLogEntryType.Error);
		}

		public void WriteInformation(string message) {
			write(message, EventLogEntryType.Information);
		}

		private void write(string message, EventLogEntryType type) {
			try {
				if(!EventLog.SourceExists(eventLog.Source)) {
					EventLog.CreateEventSource(eventLog.Source, LogName);
				}
				eventLog.WriteEntry(message, type);
			} catch(Exception ex) when(ex is SecurityException || ex is UnauthorizedAccessException || ex is InvalidOperationException) {
				if(showAdminMsgBox && !adminMsgBoxShown && !ProcessInfo.RunningAsService) {
					adminMsgBoxShown = true;
					System.Windows.Forms.MessageBox.Show(string.Format("The event log source \"{0}\" could not be registered; run the program once as administrator.{1}{1}{2}", eventLog.Source, Environment.NewLine, message), eventLog.Source);
				}
			}
		}

		public void Dispose() {
			if(eventLog != null) {
				eventLog.Dispose();
				eventLog = null;
			}
		}
	}
}
