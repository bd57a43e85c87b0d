/*
 * Provides a process-wide singleton that logs exceptions to an event log writer, can show a
 * fatal-error dialog and can terminate the process. When its install flag is set, the constructor
 * subscribes to Application.ThreadException and AppDomain.UnhandledException, and both handlers
 * route into handleException with termination requested. handleException filters ignored types and
 * builds a message list, which it writes to the log. It shows at most one dialog under a lock.
 * When terminating, it starts a watchdog thread, raises BeforeTerminate and exits with -1.
 * GetInstance creates the instance with explicit settings, while Instance falls back to a default
 * one and logs that fallback.
 */
using Pelretro.Dialogs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Pelretro {

    public class WinFormsUnhandledExceptionHandler : IDisposable {

        /// <summary>
        /// Hands the exception that caused termination to BeforeTerminate subscribers.
        /// </summary>
        public class BeforeTerminateEventArgs : EventArgs {
            public BeforeTerminateEventArgs(Exception exception) {
                Exception = exception;
            }

            public Exception Exception {
                get; private set;
            }


        }

        /// <summary>
        /// Shared placeholder used when UnhandledExceptionEventArgs.ExceptionObject cannot be cast
        /// to Exception.
        /// </summary>
        static Exception CouldNotRetrieveException = new Exception("Could not retrieve ExceptionObject.");
        /// <summary>
        /// Logged when the Instance property has to create a default instance because none exists
        /// or the previous one was disposed.
        /// </summary>
        static Exception NoInstanceException = new Exception("BUG: WinFormsUnhandledExceptionHandler default instance used.");
        
        /// <summary>
        /// The shared instance; it is replaced only when null or disposed.
        /// </summary>
        static WinFormsUnhandledExceptionHandler instance = null;
        bool installUnhandledExceptionHandler;
        EventLogWriter evLogWriter;
        bool showFatalErrorMsgBox;
        /// <summary>
        /// Set once a dialog is shown, so this instance shows no further dialog.
        /// </summary>
        bool suppressFurtherMessageBoxes = false;
        /// <summary>
        /// Set before BeforeTerminate is raised; exceptions handled afterwards get the ABNORMAL
        /// TERMINATION preamble.
        /// </summary>
        bool terminating = false;

        [field: NonSerialized]
        public event EventHandler<BeforeTerminateEventArgs> BeforeTerminate;

        /// <summary>
        /// ThreadAbortException and its subclasses are skipped; the getter below returns this array
        /// itself, so callers can change its elements.
        /// </summary>
        private Type[] exceptionsToIgnore = new Type[] { typeof(System.Threading.ThreadAbortException) };
        private object fatalErrorDialogLock = new object();
        /// <summary>
        /// Starts unsignaled; the watchdog waits on it and it is passed to TimeoutJoin.
        /// </summary>
        private AutoResetEvent waitTerminateAutoResetEvent = new AutoResetEvent(false);
        
        public Type[] ExceptionsToIgnore {
            get { return exceptionsToIgnore; }
        }

        public string DialogCaption{ get; set; }

        public string TechnicalSupportCaption { get; set; }
        public string PhoneNumberCaption { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumberCaption { get; set; }
        public string FaxNumber { get; set; }
        public string EMailAddressCaption { get; set; }
        public string EMailAddress { get; set; }
        public string InternetAddressCaption { get; set; }
        public string InternetAddress { get; set; }


        /// <summary>
        /// Use UnhandledExceptionHandler.Instance[.HandleException(...)] to handle any exception (normally not needed)
        /// </summary>
        private WinFormsUnhandledExceptionHandler(bool installUnhandledExceptionHandler, string eventLogSource, bool showAdminMsgBox, bool showFatalErrorMsgBox)
          : this(installUnhandledExceptionHandler, new EventLogWriter(eventLogSource, showAdminMsgBox), showFatalErrorMsgBox) {
        }

        /// <summary>
        /// Installs the handlers and enables the dialog but has no writer, so logging falls back to
        /// a writer with source "NoSourceSpecified".
        /// </summary>
        private WinFormsUnhandledExceptionHandler()
          : this(true, (EventLogWriter)null, true) {
        }


        /// <summary>
        /// Last resort when the handler itself cannot be built: shows a plain message box with the
        /// stack unless running as a service, then exits with -1.
        /// </summary>
        private static void handleExtraFatalMessage(Exception ex) {
            if (!ProcessInfo.RunningAsService) {
                // Do NOT localize strings in this method, as it is used only if we have FATAL ERROR in language constructors
                System.Windows.Forms.MessageBox.Show("Exception creating WinFormsUnhandledExceptionHandler: " + EM_Exception.GetFullMessage(ex) + Environment.NewLine + Environment.NewLine + "Call stack: " + new StackTrace(0).ToString(), "Pelretro");
            }
            Environment.Exit(-1);
        }

        /// <summary>
        /// An existing live instance is returned unchanged; the arguments only take effect when the
        /// instance is null or disposed.
        /// </summary>
        public static WinFormsUnhandledExceptionHandler GetInstance(bool installUnhandledExceptionHandler, string eventLogSource, bool showAdminMsgBox, bool showFatalErrorMsgBox) {
            if (instance == null || instance.disposed) {
                instance = new WinFormsUnhandledExceptionHandler(installUnhandledExceptionHandler, eventLogSource, showAdminMsgBox, showFatalErrorMsgBox);
            }
            return instance;
        }

        /// <summary>
        /// Use UnhandledExceptionHandler.Instance[.HandleException(...)] to handle any exception (normally not needed)
        /// </summary>
        public static WinFormsUnhandledExceptionHandler Instance {
            get {
                // If construction fails, handleExtraFatalMessage exits the process, so the call
                // below only runs on a freshly built instance.
                if (instance == null || instance.disposed) {
                    try {
                        instance = new WinFormsUnhandledExceptionHandler();
                    } catch (Exception ex) {
                        handleExtraFatalMessage(ex);
                    }
                    // Logs the fallback without dialog or termination, so the program carries on
                    // with default settings.
                    instance.HandleException(NoInstanceException, false, false);
                }
                return instance;
            }
            private set { instance = value; }
        }
        
        private WinFormsUnhandledExceptionHandler(bool installUnhandledExceptionHandler, EventLogWriter evLogWriter, bool showFatalErrorMsgBox) {
            this.installUnhandledExceptionHandler = installUnhandledExceptionHandler;
            this.evLogWriter = evLogWriter;
            this.showFatalErrorMsgBox = showFatalErrorMsgBox;
            try {
                if (this.installUnhandledExceptionHandler) {
                    Application.ThreadException += Application_ThreadException;
                }
                // Throws InvalidOperationException when windows already exist; the catch logs that
                // without dialog or termination, while any handler subscription made before the
                // throw stays in place.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                if (this.installUnhandledExceptionHandler) {
                    AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                }
            } catch (InvalidOperationException ex) {
                HandleException(ex, false, false);
            }
        }

        /// <summary>
        /// Copying the delegate to a local keeps an unsubscribe between the null check and the call
        /// from causing a null call.
        /// </summary>
        protected virtual void OnBeforeTerminate(BeforeTerminateEventArgs e) {
            EventHandler<BeforeTerminateEventArgs> handler = BeforeTerminate;
            if (null != handler) handler(this, e);
        }

        /// <summary>
        /// Always passes unhandledException=false, so the caller's call stack is added to the log
        /// text.
        /// </summary>
        public void HandleException(Exception ex, bool showFatalErrorDialog, bool terminate) {
            handleException(ex, showFatalErrorDialog, terminate, false);
        }
            
        private void handleException(Exception ex, bool showFatalErrorDialog, bool terminate, bool unhandledException = false) {

            // IsAssignableFrom also matches subclasses; a null ex skips this check.
            foreach (Type t in exceptionsToIgnore) {
                if (ex != null && t.IsAssignableFrom(ex.GetType())) return; // ignore exception
            }
            if (!installUnhandledExceptionHandler) {
                // When a debugger is attached, execution continues after the break and the
                // exception is still logged.
                if (Debugger.IsAttached) Debugger.Break(); else throw new Exception("HandleException() has been called", ex);
            }

            // Replaced so the message building below always has an exception to describe.
            if (ex == null) ex = new Exception("handleException(Exception ex): Exception was null.");

            List<string> msg = new List<string>();
            if (terminating) {
                msg.Add(string.Format("ABNORMAL TERMINATION - the following exception might have been caused because an \"emergency plan\" is being used for abnormal termination:", EM_object.GetClassName(this)));
                msg.Add(string.Format("Only code that has been attached to the event {0}.Instance.BeforeTerminate is being executed.", EM_object.GetClassName(this)));
                msg.Add(string.Empty);
            }
            msg.Add("Unhandled exception:");
            msg.Add(EM_Exception.GetFullMessage(ex));
            msg.Add(string.Empty);
            msg.Add(string.Format("HandleException() parameters: showFatalErrorDialog={0}, terminate={1}, unhandledException={2}", showFatalErrorDialog, terminate, unhandledException));
            // For event-driven calls the current stack is only the handler path, so it is omitted;
            // StackTrace(1, true) skips this method's own frame.
            if (!unhandledException) {
                msg.Add(string.Empty);
                msg.Add("Call stack:");
                msg.Add((new StackTrace(1, true)).ToString());
            }

            // Memory details are added only when the exception chain contains OutOfMemoryException
            // or CriticalException.
            if (EM_Exception.ContainsException(ex, typeof(OutOfMemoryException)) || EM_Exception.ContainsException(ex, typeof(CriticalException))) {
                msg.Add("Memory Info before full garbage collection:");
                msg.Add(ProcessInfo.GetMemoryInfo(false));
                msg.Add("Memory Info after full garbage collection: ");
                msg.Add(ProcessInfo.GetMemoryInfo(true));
            }

            // Logging comes before any dialog or exit, so the record is written even if those
            // steps fail.
            var evlw = evLogWriter != null ? evLogWriter : new EventLogWriter("NoSourceSpecified", false);
            StringBuilder sb = new StringBuilder();
            foreach (string s in msg) sb.AppendLine(s);
            evlw.WriteError(sb.ToString());

            // Any failure in locking or showing the dialog is swallowed so the termination steps
            // still run.
            try {
                // The lock plus flag let only the first dialog request show; concurrent callers
                // wait, then skip.
                using (ThreadLock.Lock(fatalErrorDialogLock)) {
                    if (showFatalErrorDialog && !suppressFurtherMessageBoxes && !ProcessInfo.RunningAsService) {
                        suppressFurtherMessageBoxes = true;
                            // When terminating, other forms are hidden before the dialog appears.
                            if (terminate) ThreadSafeForm.HideAll();
                            fatalErrorDialog_Show(msg);
                    }
                }
            } catch { } // not able to show dialog within critical conditions -> do necessary things in terminate

            
            // The watchdog is started before BeforeTerminate is raised, so a subscriber that hangs
            // cannot keep the process alive past its 30-second wait.
            if (terminate) {
                terminating = true;
                Thread waitTerminateThread = new Thread(new ParameterizedThreadStart(WaitTerminateThreadProc));
                waitTerminateThread.Start();

                OnBeforeTerminate(new BeforeTerminateEventArgs(ex));

                EM_Thread.TimeoutJoin(waitTerminateThread, 200, waitTerminateAutoResetEvent);          // timeout: in Thread OnBeforeTerminate has to complete within 200 milliseconds/or last running thread is aborted
                // Reached once the join returns, whichever way it returns.
                Environment.Exit(-1);
            }
        }

       

        /// <summary>
        /// Waits up to 30000 ms for the event, then exits with -1 whether it was signaled or timed
        /// out.
        /// </summary>
        void WaitTerminateThreadProc(object objBeforeTerminateEventArgs) {
            waitTerminateAutoResetEvent.WaitOne(30000); // sleep 30 Sec. - nothing happens until Environment.Exit(-1)
            Environment.Exit(-1);
        }



        /// <summary>
        /// Joins the lines with newlines and shows them in the project's dialog with Quit, Print,
        /// Save and Send buttons; virtual so a subclass can replace the dialog.
        /// </summary>
        protected virtual void fatalErrorDialog_Show(List<string> MessageLines) {
            string msgBoxContent = string.Join(Environment.NewLine, MessageLines);
            string caption="fatal system error";
            Dialogs.MessageBox.ShowDialog(Base.MessageBoxButtons.Quit | Base.MessageBoxButtons.Print | Base.MessageBoxButtons.Save | Base.MessageBoxButtons.Send, Base.MessageBoxButtons.OK, caption, caption, msgBoxContent, true, Base.MessageBoxIcons.Error, DialogPriorities.Highest);
        }


        /// <summary>
        /// Falls back to CouldNotRetrieveException when the cast fails, and always requests
        /// termination.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            Exception ex = CouldNotRetrieveException;
            try {
                ex = (Exception)e.ExceptionObject;
            } catch { }
            handleException(ex, showFatalErrorMsgBox, true, true);

            //if UnhandledExceptionMode.ThrowException is set, non handled exceptions within EventHandler methodes are thrown again and we come here in
            //CurrentDomain_UnhandledException again. So we abort the current thread to avoid multiple messageboxes etc.
            if (Debugger.IsAttached) Thread.CurrentThread.Abort();
        }

        void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            // UI-thread exceptions also end in termination.
            handleException(e.Exception, showFatalErrorMsgBox, true, true);
        }


        /// <summary>
        /// Also checked by Instance and GetInstance to decide whether a new singleton is needed.
        /// </summary>
        bool disposed = false;

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The empty using disposes evLogWriter, and a null writer is allowed there; the
        /// ThreadException subscription is then removed.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    // Free other state (managed objects).
                    using (evLogWriter) { };
                    Application.ThreadException -= Application_ThreadException;
                }
                evLogWriter = null;
                // Set large fields to null.
                disposed = true;
            }
        }

        #region memoryInfo helper declaration
        /// <summary>
        /// Sequential layout for marshalling; the constructor stores the marshalled size, 2 × 4 + 7
        /// × 8 = 64 bytes, in dwLength.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class MEMORYSTATUSEX {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
            public MEMORYSTATUSEX() {
                this.dwLength = (uint)Marshal.SizeOf(typeof(WinFormsUnhandledExceptionHandler.MEMORYSTATUSEX));
            }
        }
        #endregion

    }
}
