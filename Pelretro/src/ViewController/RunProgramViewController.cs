/*
 * Shows a RunProgramPanel in a base dialog for picking a program, and runs the chosen file. When
 * the dialog closes, the handler copies the panel's selected path into path and programPath. If
 * the controller was built to run immediately and the dialog ended with OK, the handler starts the
 * file with the stored arguments and keeps its exit code. Callers can also run the selected path
 * later through RunSelectedProgram, which blocks until the process exits.
 */
using Pelretro.Controls;
using Pelretro.Dialogs;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Pelretro.Config;

namespace Pelretro.ViewController {
    public class RunProgramViewController : BaseViewControllerBase {

        public enum LastErrors {
            FileNotFound
        }

        private bool runProgramImmediately;
        private string arguments = "";
        private string programPath = string.Empty;
        private LastErrors lastError;
        /// <summary>
        /// Stays 0 until a run triggered by closing the dialog completes.
        /// </summary>
        int exitCode;
        string path = "";


        public RunProgramViewController(Base BaseView, string DialogTitle, string DialogCaption, string DialogMessage, string ProgramName, string DefaultPath, bool RunProgramImmediately = true, string Arguments = "",  bool ShowSupportInformation = true) {
            this.runProgramImmediately = RunProgramImmediately;
            this.arguments = Arguments;
            baseView = BaseView;

            showSupportInformation = ShowSupportInformation;
            // With no DefaultPath, the panel starts at C:\ but path stays empty, so
            // RunSelectedProgram before the dialog closes finds no file and returns -1.
            if (string.IsNullOrEmpty(DefaultPath)) {
                DefaultPath = "C:\\";
            }else{
                this.path = DefaultPath;
            }
            if (ShowSupportInformation) {
                x = new RunProgramPanel(ProgramName, DefaultPath, new SupportInfoPanel());
            } else  {
                x = new RunProgramPanel(ProgramName, DefaultPath);
            }
            baseView.UserPanel.Controls.Add(x);
            x.Dock = DockStyle.Fill;

            dialogTitle = DialogTitle;
            baseView.DialogTitle = dialogTitle;
            baseView.DialogCaption = DialogCaption;
            baseView.FormClosed += baseView_FormClosed;
            baseView.KeyPreview = true;
        }

        private void baseView_FormClosed(object sender, FormClosedEventArgs e) {
            path = ((RunProgramPanel)x).SelectedPath;

            programPath = path;
            // A missing file is skipped here without setting lastError, because runProgram is
            // called only after File.Exists succeeds.
            if (runProgramImmediately && baseView.DialogResult == DialogResult.OK) {
                if (File.Exists(path)) {
                    exitCode = runProgram(path, arguments);
                }
            }
        }

        public string ProgramPath {
            get {
                return programPath;
            }
        }


        public LastErrors LastError {
            get {
                return lastError;
            }
        }


        public int ExitCode {
            get {
                return exitCode;
            }
        }
        
        public int RunSelectedProgram(string Arguments) {
            return runProgram(path, Arguments);
        }

        public int RunSelectedProgram() {
            return runProgram(path, arguments);
        }

        /// <summary>
        /// Starts the file directly, without the shell, with the given arguments, and blocks until
        /// it exits. It returns the process exit code, or -1 when the file does not exist.
        /// </summary>
        private int runProgram(string file, string arguments) {
            int exitCode;
            if (File.Exists(file)) {
                ProcessStartInfo programStartInfo = new ProcessStartInfo();
                programStartInfo.CreateNoWindow = false;
                programStartInfo.UseShellExecute = false;
                programStartInfo.FileName = file;
                programStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                programStartInfo.Arguments = arguments;
                using (Process programProcess = Process.Start(programStartInfo)) {
                    programProcess.WaitForExit();
                    exitCode = programProcess.ExitCode;
                }
            } else {
                // LastErrors has one member, which is also the field's default value, so LastError
                // reads FileNotFound even before any run has failed.
                lastError = LastErrors.FileNotFound;
                return -1;
            }
            return exitCode;
        }
    }
}
