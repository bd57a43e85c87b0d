/*
 * Combines a text box and a "..." button into one path field. The button only raises
 * FileDialogButtonClicked, so the host decides how a path is chosen and writes it back through
 * Path. When ValidateInput is set, the text colour is checked again on every change, whether typed
 * or assigned through Path. The text turns black if the text names an existing file or folder, or
 * is the start of a name inside an existing folder; otherwise it takes the other ARGB colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    public partial class PathSelectionControl : UserControl
    {
        public PathSelectionControl()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        public string Path
        {
            get
            {
                return this.tbPath.Text;
            }
            set
            {
                this.tbPath.Text = value;
                // This call also covers assigning the text the box already holds, where no
                // TextChanged is raised and tbPath_TextChanged would not run.
                if (this.ValidateInput)
                    this.checkInput(value);
            }
        }

        [Browsable(true)]
        public bool ValidateInput { get; set; }

        private void checkInput(string value)
        {
            // Reads tbPath.Text rather than the argument; both callers pass that same text.
            if (isValidInput(tbPath.Text))
                tbPath.ForeColor = Color.Black;
            else
                tbPath.ForeColor = Color.FromArgb(1, 222, 0, 41);
        }

        /// <summary>
        /// Example: "C:\Win" is neither a folder nor a file, but its directory "C:\" exists, so any
        /// file or folder there whose name starts with "Win" (case-sensitive) makes it valid. An
        /// exception from any of these calls, such as on illegal path characters, counts as
        /// invalid.
        /// </summary>
        private bool isValidInput(string input)
        {
            try
            {
                if (Directory.Exists(input) || File.Exists(input))
                {
                    return true;
                }
                else
                {
                    if (Directory.Exists(System.IO.Path.GetDirectoryName(input)))
                    {
                        foreach (string file in Directory.GetFiles(System.IO.Path.GetDirectoryName(input)))
                        {
                            if (System.IO.Path.GetFileName(file).StartsWith(System.IO.Path.GetFileName(input)))
                            {
                                return true;
                            }
                        }
                        foreach (string folder in Directory.GetDirectories(System.IO.Path.GetDirectoryName(input)))
                        {
                            if (System.IO.Path.GetFileName(folder).StartsWith(System.IO.Path.GetFileName(input)))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch { return false; }
            return false;
        }

        [Browsable(true)]
        public event EventHandler FileDialogButtonClicked; 


        /// <summary>
        /// With no subscribers the click does nothing.
        /// </summary>
        private void bnOpenFileDialog_Click(object sender, EventArgs e)
        {
            if (this.FileDialogButtonClicked != null)
                this.FileDialogButtonClicked(this, e);
        }

        private void tbPath_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateInput)
                this.checkInput(this.tbPath.Text);
        }

        /// <summary>
        /// Hides UserControl.Text behind an unrelated auto-property. Because Obsolete has its error
        /// flag set, any compiled use of Text on this type fails, which steers callers to Path.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This is not what you expect. Use Path...", true)]
        public new string Text { get; set; }
    }
}
