/*
 * Wraps a WPF rich text box in a Windows Forms control through an ElementHost that fills it, and
 * passes ReadOnly and content straight through to the hosted box's RichTextBoxContent. Content
 * goes in as RTF and comes back out as RTF.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using System.IO;
using System.Windows.Forms.Integration;
using Pelretro.ScanTools.Controls.WPFControls;

namespace Pelretro.ScanTools.Controls
{
    /// <summary>
    /// Windows Forms control hosting a WPF rich text box.
    /// </summary>
    public class RichTextBoxW : UserControl        
    {   
        public RichTextBoxW()
        {

            InitializeComponent();
        }


        /// <summary>
        /// Gets or sets the color used to draw the border.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the control is read-only.
        /// </summary>
        /// <value>
        /// false if the hosted rich text box is read-write; otherwise, true.
        /// </value>
        public bool ReadOnly
        {
            get
            {
                // Read and written on the hosted WPF box, so nothing is cached on this side.
                return wpfRichTextBox1.RichTextBoxContent.IsReadOnly;
            }
            set
            {
                wpfRichTextBox1.RichTextBoxContent.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the content of the control as RTF.
        /// </summary>
        public string Rtf
        {
            get
            {  
                // The range spans the whole document; it is saved as RTF so formatting is kept.
                var textRange = new TextRange(wpfRichTextBox1.RichTextBoxContent.Document.ContentStart, wpfRichTextBox1.RichTextBoxContent.Document.ContentEnd);
                using (var stream = new MemoryStream())
                {
                    textRange.Save(stream, System.Windows.Forms.DataFormats.Rtf);
                    return System.Text.Encoding.Default.GetString(stream.ToArray());
                }
            }
            set
            {
                
                // Covering the whole document, the range is replaced, not appended to, on load or
                // clear.
                var textRange = new TextRange(wpfRichTextBox1.RichTextBoxContent.Document.ContentStart, wpfRichTextBox1.RichTextBoxContent.Document.ContentEnd);
                if (!string.IsNullOrEmpty(value))
                {
                    // TextRange.Load reads from a stream, so the string is encoded with the
                    // system's default code page; the stream is disposed once loading finishes.
                    using (var stream = new MemoryStream(System.Text.Encoding.Default.GetBytes(value)))
                    {
                        textRange.Load(stream, System.Windows.Forms.DataFormats.Rtf);
                    }

                    // Scrolls back to the start so new content is shown from its first line.
                    wpfRichTextBox1.RichTextBoxContent.ScrollToHome();
                }
                else
                {
                    // Null or empty input clears the document instead of loading an empty stream.
                    textRange.Text = string.Empty;
                }
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Specifing whether or not managed resources should be 
        /// disposed or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private IContainer components;
        private ElementHost wpfHost;
        /// <summary>
        /// Placed in wpfHost as its child; every property above goes through its
        /// RichTextBoxContent.
        /// </summary>
        private WpfRichTextBox wpfRichTextBox1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wpfHost = new ElementHost();
            this.wpfRichTextBox1 = new WpfRichTextBox();
            this.SuspendLayout();
            // 
            // wpfHost
            // 
            this.wpfHost.BackColorTransparent = true;
            this.wpfHost.Dock = DockStyle.Fill;
            this.wpfHost.Location = new System.Drawing.Point(0, 0);
            this.wpfHost.Name = "wpfHost";
            this.wpfHost.Size = new System.Drawing.Size(373, 219);
            this.wpfHost.TabIndex = 0;
            this.wpfHost.Child = this.wpfRichTextBox1;
            // 
            // RichTextBoxW
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.wpfHost);
            this.Name = "RichTextBoxW";
            this.Size = new System.Drawing.Size(373, 219);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
