/*
 * Shows a message in a MessageBoxPanel inside a base dialog and handles its Print, Save and Send
 * action buttons. The constructor adds the panel to the base view, subscribes to the view's
 * action-button event and caches the plain text and RTF that the text box holds. The button
 * handler then dispatches by button name to PrintMessage, SaveMessage or SendMessage. Saving
 * writes the title and the text box's lines to a file picked on a separate STA thread. Sending
 * writes the RTF and an XML-serialized Email to the temp folder and starts an external mail
 * program. Printing keeps its position between PrintPage calls in lastPrintedLine and
 * printedCharactersofLastLine.
 */
using Pelretro.Controls;
using Pelretro.Dialogs;
using Pelretro.Config;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Pelretro.ViewController {
    public class MessageBoxController : BaseViewControllerBase, IDisposable {

        bool disposed = false;
        protected string dialogMessage;
        public string DialogMessage {
            get { return dialogMessage; }
            set { dialogMessage = value; }
        }

        /// <summary>
        /// Default recipient of the Email built in SendMessage; it can be replaced through
        /// Recipient.
        /// </summary>
        private string recipient = TCORE.linkMail;
        private string dialogMessageRtf;
        private string defaultDirectory;
        private string defaultFileName;
        /// <summary>
        /// File.Exists checks this relative name against the current directory, and SendMessage
        /// resolves it with Path.GetFullPath at launch.
        /// </summary>
        public const string MailProg = "SendMail.exe";
        
        private Control view;
        /// <summary>
        /// Reset to true by PrintMessage so that only the first PrintPage call draws the header.
        /// </summary>
        private bool isFirstPage = true;
        
        
        /// <summary>
        /// Snapshot of the text box lines taken when printing starts; pd_PrintPage reads only this
        /// copy.
        /// </summary>
        private string[] lines;

        public MessageBoxController(Base BaseView, string DialogTitle, string DialogCaption, string DialogMessage, bool ShowSupportInformation = true, Base.MessageBoxIcons icon=Base.MessageBoxIcons.None) {
            baseView = BaseView;
            showSupportInformation = ShowSupportInformation;
            if (ShowSupportInformation) {
                view = new MessageBoxPanel(new SupportInfoPanel());
            } else {
                view = new MessageBoxPanel();
            }
            baseView.UserPanel.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            baseView.OnActionButtonClicked += view_OnActionButtonClicked;
            dialogButtons = DialogButtons;

            dialogTitle = DialogTitle;
            baseView.DialogTitle = dialogTitle;
            baseView.DialogCaption = DialogCaption;
            ((MessageBoxPanel)view).MessageRtfContent = DialogMessage;
            // The values are read back after MessageRtfContent is set, so dialogMessage and
            // dialogMessageRtf hold the content as the text box stores it; SendMessage uses both.
            RichTextBoxEx contentView = ((MessageBoxPanel)view).GetRichTextBox();
            dialogMessage = contentView.Text;
            dialogMessageRtf = contentView.Rtf;
            // With KeyPreview on, the form receives key events before its child controls do.
            baseView.KeyPreview = true;
        }

        /// <summary>
        /// Matches the sender's Name against the enum member names, so a button with any other name
        /// does nothing. The cast throws if the sender is not an MButton.
        /// </summary>
        void view_OnActionButtonClicked(object sender, EventArgs e) {
            MButton button = (MButton)sender;
            if (button.Name.Equals(Base.MessageBoxButtons.Print.ToString())) {
                PrintMessage();
            } else if (button.Name.Equals(Base.MessageBoxButtons.Save.ToString())) {
                SaveMessage();
            } else if (button.Name.Equals(Base.MessageBoxButtons.Send.ToString())) {
                SendMessage();
            }
        }

        public Base.MessageBoxButtons DialogButtons {
            get { return dialogButtons; }
            set {
                dialogButtons = value;
                // Drops Send when MailProg is not found, because SendMessage launches that
                // program. For example, Print|Send with no SendMail.exe in the current directory
                // becomes Print.
                if (((int)dialogButtons & (int)Base.MessageBoxButtons.Send)>0) {
                    if (!File.Exists(MailProg)) {
                        dialogButtons = dialogButtons - (int)Base.MessageBoxButtons.Send;
                    }
                }
            }
        }

        public string DefaultDirectory {
            get { return defaultDirectory; }
            set { defaultDirectory = value; }
        }

        public string DefaultFileName {
            get { return defaultFileName; }
            set { defaultFileName = value; }
        }

        /// <summary>
        /// The file gets the dialog title on its first line, then every line of the text box. Any
        /// failure is shown in a message box instead of being thrown.
        /// </summary>
        public void SaveMessage() {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter ="Text files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.FileName = defaultFileName;
            saveFileDialog.InitialDirectory = defaultDirectory;

            // Disable TopMost, because otherwise the SaveFileDialog appears behind the MessageBox
            baseView.TopMost = false;
            try {
                // Invoke shows the dialog on its own STA thread and blocks the calling thread
                // until the dialog closes.
                SaveFileDialogInvoker sfInvoker = new SaveFileDialogInvoker(saveFileDialog);
                if (sfInvoker.Invoke() == DialogResult.OK) {
                    // StreamWriter(path) creates the file, or overwrites it if it already exists.
                    using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName)) {
                        sw.WriteLine(dialogTitle);
                        foreach (string line in ((MessageBoxPanel)view).GetRichTextBox().Lines) {
                            sw.WriteLine(line);
                        }
                        sw.Close();
                    }
                }
            } catch (Exception exp) {
                System.Windows.Forms.MessageBox.Show(exp.Message);
            }
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// Runs a SaveFileDialog on a dedicated thread. Each instance can be invoked only once,
        /// because a Thread can be started only once.
        /// </summary>
        private class SaveFileDialogInvoker {
            private SaveFileDialog InvokeDialog;
            private System.Threading.Thread InvokeThread;
            private DialogResult InvokeResult;

            public SaveFileDialogInvoker(SaveFileDialog dialog) {
                InvokeDialog = dialog;
                InvokeThread = new Thread(new ThreadStart(InvokeMethod));
                // Common dialogs need a single-threaded apartment, and the apartment state must be
                // set before Start.
                InvokeThread.SetApartmentState(System.Threading.ApartmentState.STA);
                InvokeResult = DialogResult.None;
            }

            public DialogResult Invoke() {
                InvokeThread.Start();
                InvokeThread.Join();
                // InvokeResult is read only after Join, so the value written on the dialog thread
                // is complete. It stays None until ShowDialog returns.
                return InvokeResult;
            }

            private void InvokeMethod() {
                // It appears the first parameter here doesn't actually matter for a 
                // SaveFileDialog
                InvokeResult = InvokeDialog.ShowDialog(new Form() { TopMost = true, TopLevel = true });
            }
        }

        public string Recipient {
            get { return recipient; }
            set { recipient = value; }
        }

        /// <summary>
        /// Writes two temp files, then starts the mail program with the XML path and does not wait
        /// for it. The temp files are not deleted here.
        /// </summary>
        public void SendMessage() {
            DateTime now = DateTime.Now;

            string tempDir = Path.GetTempPath();
            // The names carry only the date and the unpadded seconds field; second 7, for example,
            // gives a name ending "_7.xml". FileMode.Create replaces any existing file with the
            // same name.
            string xmlFileName = tempDir + "Pelretro_Report_" + now.ToString("yyyy-MM-dd") + "_" + now.Second + ".xml";
            string rtfFileName = tempDir + "Pelretro_Report_" + now.ToString("yyyy-MM-dd") + "_" + now.Second + "(rtf_attachment).rtf";

            FileStream fileStream = new FileStream(rtfFileName, FileMode.Create);
            StreamWriter writer = new StreamWriter(fileStream);
            writer.Write(dialogMessageRtf);
            writer.Close();
            fileStream.Close();

            // The Email carries the plain text as its body, and the RTF file path is added as an
            // attachment.
            Email myMail = new Email(recipient, dialogTitle, dialogMessage);
            myMail.Attachments.Add(rtfFileName);

            fileStream = new FileStream(xmlFileName, FileMode.Create);
            // XmlSerializer needs Email to be a public type with a parameterless constructor.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Email));
            xmlSerializer.Serialize(fileStream, myMail);
            fileStream.Close();

            // With UseShellExecute off, the executable must be given as a real path, so the
            // relative MailProg is made absolute; the XML path is the only argument.
            var mailStartInfo = new ProcessStartInfo(Path.GetFullPath(MailProg), xmlFileName) { CreateNoWindow = true, UseShellExecute = false };
            System.Diagnostics.Process.Start(mailStartInfo);
        }

        /// <summary>
        /// Print raises BeginPrint once, then PrintPage repeatedly while the handler sets
        /// HasMorePages; both handlers read the lines captured here.
        /// </summary>
        public void PrintMessage() {
            lines = ((MessageBoxPanel)view).GetRichTextBox().Lines;
            isFirstPage = true;
            PrintDocument printDocument = new PrintDocument();
            printDocument.BeginPrint += printDocument_BeginPrint;
            printDocument.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            // Printdialogbox anzeigen
            PrintDialog pd = new PrintDialog { Document = printDocument };
            if (pd.ShowDialog() == DialogResult.OK) {
                // Ausdrucken
                printDocument.Print();
            }
            pd.Dispose();
            printDocument.Dispose();
        }

        /// <summary>
        /// Resets the resume position so each print job starts at the first character of the first
        /// line.
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e) {
            lastPrintedLine = 0;
            printedCharactersofLastLine = 0;
        }

        private int lastPrintedLine = 0;
        private int printedCharactersofLastLine = 0;
        /// <summary>
        /// Draws one page per call and resumes at the line and character offset where the previous
        /// page stopped.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e) {
            Font printfont = new System.Drawing.Font("Segoe UI", 10);
            Font headerFont = new Font("Segoe UI", 15, System.Drawing.FontStyle.Bold);

            // Despite its name, linesPerPage is the y coordinate for the next row of text; it
            // starts at the top margin.
            float linesPerPage = e.MarginBounds.Top;
            bool pageFinished = false;

            // On the first page only: the title at the left, the image aligned to the right
            // margin, and y moved down by the height of the title plus two blank lines.
            if (isFirstPage) {
                e.Graphics.DrawString(DialogTitle, headerFont, Brushes.Black, e.MarginBounds.Left,
                   e.MarginBounds.Top);
                e.Graphics.DrawImage(ImageResources.Pelretro, e.MarginBounds.Right - ImageResources.Pelretro.Size.Width, e.MarginBounds.Top);

                SizeF headerSize = e.Graphics.MeasureString(DialogTitle + Environment.NewLine + Environment.NewLine, headerFont);
                linesPerPage += headerSize.Height;
                // Draws a newly created SupportInfoPanel into a bitmap, not the panel shown on
                // screen, then adds a second header height as a gap after it.
                if (!((MessageBoxPanel)view).SupportInformationHided) {
                    SupportInfoPanel supportInfoPanel = new SupportInfoPanel();
                    using (Bitmap b = new Bitmap(supportInfoPanel.Width, supportInfoPanel.Height)) {
                        supportInfoPanel.DrawToBitmap(b, new Rectangle(0, 0, supportInfoPanel.Width, supportInfoPanel.Height));
                        e.Graphics.DrawImage(b, e.MarginBounds.Left, linesPerPage);
                    }
                    linesPerPage += supportInfoPanel.Height;
                    linesPerPage += headerSize.Height;
                }
                isFirstPage = false;
            }
            // A box one row high (font height + 2) as wide as the margins, so MeasureString
            // reports how many characters fit on one printed row.
            SizeF maxSize = new SizeF(e.MarginBounds.Size.Width, printfont.Height + 2);
            for (int i = lastPrintedLine; i < lines.Length; i++) {
                // The offset is nonzero only for a line that was split at the end of the previous
                // page.
                string substring = lines[i].Substring(printedCharactersofLastLine);
                int charactersFitted = 0;
                int linesFilled = 0;
                // Each pass prints one row. For example, with 250 characters and 90 fitting per
                // row, the offset goes 90, 180, 250 and the loop ends. An empty line skips the
                // loop entirely and takes no vertical space.
                while (substring.Length > 0) {
                    // Calculates the number of characters that can be printed on the page
                    e.Graphics.MeasureString(substring, printfont, maxSize, StringFormat.GenericTypographic, out charactersFitted, out linesFilled);
                    string printString = substring.Substring(0, charactersFitted);
                    e.Graphics.DrawString(printString, printfont, Brushes.Black, e.MarginBounds.Left, linesPerPage);
                    printedCharactersofLastLine = printedCharactersofLastLine + charactersFitted;
                    substring = lines[i].Substring(printedCharactersofLastLine);
                    // Row pitch is 1.5 times the font height; a font height of 17 advances y by
                    // 25.5.
                    linesPerPage += (float)((float)printfont.Height * 1.5);

                    if (i < lines.Length || substring.Length > 0) {
                        // Past the bottom margin, the current line index and its printed offset
                        // are kept so the next PrintPage call continues mid-line.
                        if (linesPerPage > e.MarginBounds.Bottom) {
                            // hit bottom, more lines to print 
                            pageFinished = true;
                            lastPrintedLine = i;
                            e.HasMorePages = true;
                            break;
                        }
                    }
                    // Each row that stays on the page clears HasMorePages, so the job ends unless
                    // a later row hits the bottom.
                    e.HasMorePages = false;
                }
                if (pageFinished) {
                    break;
                }
                // A finished line resets the offset so the next line starts at character 0.
                printedCharactersofLastLine = 0;
            }
        }

        #region IDisposable Support
        

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the flag; the handler added to OnActionButtonClicked stays subscribed.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposed) {
                disposed = true;
            }
        }

        #endregion


    }
}
