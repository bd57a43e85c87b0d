/*
 * Asks the user for the path of a named program's executable, starting from a default path. An
 * optional extra control is shown above the path field. The field's "..." button opens an .exe
 * file dialog whose result goes back into the field, and the chosen value is read through
 * SelectedPath.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    internal partial class RunProgramPanel : UserControl
    {

        string programName = "";

        public RunProgramPanel()
        {
            InitializeComponent();
            // Without an extra view the additional-information panel is removed, so the
            // Fill-docked main panel takes its space.
            this.pnlInfo.Controls.Remove(this.pAdditionalInformation);
            lPathMessage.Text = TCORE.runProgramDialogSelectPath;
        }

        public RunProgramPanel(string ProgramName, string DefaultPath)
            : this()
        {

            pscPath.Path = DefaultPath;
            programName = ProgramName;
        }
        /// <summary>
        /// Does not chain to this(), so it repeats InitializeComponent and the message text but
        /// keeps pAdditionalInformation in place.
        /// </summary>
        public RunProgramPanel(string ProgramName, string DefaultPath, Control AdditionalView)
        {
            InitializeComponent();
            pscPath.Path = DefaultPath;
            programName = ProgramName;
            // Height is the view's height plus 15; for example, a 90-pixel view gives a 105-pixel
            // panel.
            this.pAdditionalInformation.Size = new Size(this.pAdditionalInformation.Width, AdditionalView.Height + 15);
            this.pAdditionalInformation.Dock = DockStyle.Top;
            this.pAdditionalInformation.Controls.Add(AdditionalView);
            lPathMessage.Text = TCORE.runProgramDialogSelectPath;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public string SelectedPath
        {
            get { return pscPath.Path; }
        }

        private void pscPath_FileDialogButtonClicked(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "(*.exe)|*.exe";
            dlg.Title = string.Format(TCORE.runProgramDialogOfdTitle, programName);
            // Only an existing folder is used as the start folder; a file path or an unknown path
            // gives null, and the dialog picks its own default.
            string dir = (Directory.Exists(pscPath.Path)) ? pscPath.Path : null;
            dlg.InitialDirectory = dir;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                pscPath.Path = dlg.FileName;
            }
            dlg.Dispose();
        }

        private void pscPath_Load(object sender, EventArgs e)
        {

        }
    }
}
