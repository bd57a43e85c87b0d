/*
 * Shows the licence text, loaded as RTF from localization, in a read-only rich text box with OK
 * and Print buttons. OK closes the form through its DialogResult. Print opens a print dialog and
 * then prints page by page: BeginPrint resets firstCharOnPage, each PrintPage renders from that
 * index and stores where the next page starts, and EndPrint calls FormatRangeDone on the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretro.Controls;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Text;

namespace Pelretro.Dialogs
{
    /// <summary>
    /// Built on ThreadSafeForm. The constructor must call InitializeComponent first, because the
    /// localization lines that follow write into controls that it creates.
    /// </summary>
    public class EULA : ThreadSafeForm
    {
      // DESC: This enumeration holds the various States the mouse can be in. 

      private enum MouseStates
      {
        Leave,
        Enter,
        Up,
        Down,
        Click
      }

        private Panel pnlControl;
        private MButton bnOK;
        private MButton bnPrint;
        private Panel pnlEULA;
        private RichTextBoxEx txtEULA;

      #region "Construction"

      public EULA()
      {
        this.InitializeComponent();
        // Overrides the designer's true setting for this flag.
        this.txtEULA.MouseInteractionDisabled = false;
        this.txtEULA.Rtf = Pelretro.Localization.GetString("EULA");
        // Button labels come from localization keys equal to the control names, bnPrint and bnOK.
        this.bnPrint.Text = Pelretro.Localization.GetString(this.bnPrint.Name);
        this.bnOK.Text = Pelretro.Localization.GetString(this.bnOK.Name);
      }
      #endregion

      protected override void Dispose(bool disposing)
      {
        base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

        /// <summary>
        /// Docking follows the Controls collection: pnlControl is added last, so it is laid out
        /// first and takes the bottom 70 pixels. pnlEULA's Fill then gets the remaining 641 of the
        /// 711-pixel client height, and swapping the two Add calls would let the text panel cover
        /// the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlControl = new System.Windows.Forms.Panel();
            this.bnPrint = new Pelretro.Controls.MButton();
            this.bnOK = new Pelretro.Controls.MButton();
            this.pnlEULA = new System.Windows.Forms.Panel();
            this.txtEULA = new Pelretro.Controls.RichTextBoxEx();
            this.pnlControl.SuspendLayout();
            this.pnlEULA.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.BackColor = System.Drawing.Color.White;
            this.pnlControl.Controls.Add(this.bnPrint);
            this.pnlControl.Controls.Add(this.bnOK);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControl.Location = new System.Drawing.Point(0, 641);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Padding = new System.Windows.Forms.Padding(10);
            this.pnlControl.Size = new System.Drawing.Size(646, 70);
            this.pnlControl.TabIndex = 0;
            // 
            // bnPrint
            // 
            this.bnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bnPrint.BackColor = System.Drawing.Color.Transparent;
            this.bnPrint.BorderWidth = 1;
            this.bnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnPrint.Default = false;
            this.bnPrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
            this.bnPrint.FlatAppearance.BorderSize = 0;
            this.bnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
            this.bnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
            this.bnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnPrint.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnPrint.ForeColor = System.Drawing.Color.Black;
            this.bnPrint.Location = new System.Drawing.Point(403, 10);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(110, 50);
            this.bnPrint.TabIndex = 1;
            this.bnPrint.Text = "print";
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // bnOK
            // 
            this.bnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bnOK.BackColor = System.Drawing.Color.Transparent;
            this.bnOK.BorderWidth = 1;
            this.bnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnOK.Default = false;
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
            this.bnOK.FlatAppearance.BorderSize = 0;
            this.bnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
            this.bnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
            this.bnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnOK.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnOK.ForeColor = System.Drawing.Color.Black;
            this.bnOK.Location = new System.Drawing.Point(523, 10);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(110, 50);
            this.bnOK.TabIndex = 0;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = false;
            // 
            // pnlEULA
            // 
            this.pnlEULA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
            this.pnlEULA.Controls.Add(this.txtEULA);
            this.pnlEULA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEULA.Location = new System.Drawing.Point(0, 0);
            this.pnlEULA.Name = "pnlEULA";
            this.pnlEULA.Size = new System.Drawing.Size(646, 641);
            this.pnlEULA.TabIndex = 2;
            // 
            // txtEULA
            // 
            this.txtEULA.BackColor = System.Drawing.Color.White;
            this.txtEULA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEULA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEULA.EnableAutoDragDrop = true;
            this.txtEULA.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEULA.Location = new System.Drawing.Point(0, 0);
            this.txtEULA.MouseInteractionDisabled = true;
            this.txtEULA.Name = "txtEULA";
            this.txtEULA.ReadOnly = true;
            this.txtEULA.ShortcutsEnabled = false;
            this.txtEULA.Size = new System.Drawing.Size(646, 641);
            this.txtEULA.TabIndex = 0;
            this.txtEULA.TabStop = false;
            this.txtEULA.Text = "";
            // 
            // EULA
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 18);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(646, 711);
            this.Controls.Add(this.pnlEULA);
            this.Controls.Add(this.pnlControl);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EULA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EULA";
            this.Shown += new System.EventHandler(this.EULA_Shown);
            this.pnlControl.ResumeLayout(false);
            this.pnlEULA.ResumeLayout(false);
            this.ResumeLayout(false);

        }
      #endregion

      #region "Base Class Overrides"

      protected override void OnLoad(EventArgs e)
      {
        base.OnLoad(e);
      }
      #endregion

      #region "control actions"

      private Point ptPosition = new Point(0, 0);
      private bool bMouseDown = false;
      /// <summary>
      /// Remembers the press point in the caption control's own coordinates, and caption_MouseMove
      /// measures each later pointer position against it.
      /// </summary>
      private void caption_MouseDown(object sender, MouseEventArgs e)
      {
        this.bMouseDown = true;
        this.ptPosition = new Point(e.X, e.Y);
      }

      /// <summary>
      /// Moves the form by how far the pointer has drifted from the press point. Pressed at (10, 5)
      /// and now at (15, 8), the form shifts 5 right and 3 down, which carries the caption along so
      /// the pointer sits near (10, 5) again.
      /// </summary>
      private void caption_MouseMove(object sender, MouseEventArgs e)
      {
        if (this.bMouseDown)
        {
          this.Location = new Point(this.Location.X + (e.Location.X - this.ptPosition.X), this.Location.Y + (e.Location.Y - this.ptPosition.Y));
        }
      }

      /// <summary>
      /// Ends the drag; without it, moves made after the button is released would keep shifting the
      /// form.
      /// </summary>
      private void caption_MouseUp(object sender, MouseEventArgs e)
      {
        this.bMouseDown = false;
      }

      /// <summary>
      /// Prints only if the user confirms the dialog, and any exception from the dialog or the
      /// printing is shown as an error box titled with the form's caption.
      /// </summary>
      private void bnPrint_Click(object sender, EventArgs e)
      {
        PrintDialog printDialog = new PrintDialog();

        try
        {
          // Only whole-document printing is offered, because PrintPage always continues from where
          // the last page ended.
          printDialog.AllowSelection = false;
          printDialog.AllowSomePages = false;

          printDialog.AllowPrintToFile = true;

          PrintDocument printDoc = new PrintDocument();
          printDoc.BeginPrint += new PrintEventHandler(this.printDoc_BeginPrint);
          printDoc.PrintPage += new PrintPageEventHandler(this.printDoc_PrintPage);
          printDoc.EndPrint += new PrintEventHandler(this.printDoc_EndPrint);
          printDialog.Document = printDoc;

          // Print raises BeginPrint, then PrintPage until HasMorePages is false, then EndPrint,
          // all before it returns.
          if (printDialog.ShowDialog(this) == DialogResult.OK)
          {
            printDoc.Print();
          }
        }
        catch (Exception ex)
        {
          System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
          // The document is reached through the dialog so that the finally block can dispose it,
          // since printDoc is scoped to the try. The null check covers a failure before the
          // Document assignment.
          if (printDialog.Document != null)
          {
            printDialog.Document.Dispose();
          }
          printDialog.Dispose();
        }
      }

      /// <summary>
      /// Index of the first character the next page will print; the three print handlers share it.
      /// </summary>
      private int firstCharOnPage = 0;
      private void printDoc_BeginPrint(object sender, PrintEventArgs e)
      {
        // Reset so that a second print starts again at the top.
        this.firstCharOnPage = 0;
      }

      private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
      {
        // FormatRange's result becomes the next start index, and once it reaches TextLength no
        // more pages are requested. For example, 5,000 characters at 2,000 per page gives starts
        // of 0, 2,000 and 4,000, then 5,000, ending after three pages.
        this.firstCharOnPage = this.txtEULA.FormatRange(false, e, this.firstCharOnPage, this.txtEULA.TextLength);

        if (this.firstCharOnPage < this.txtEULA.TextLength)
        {
          e.HasMorePages = true;
        }
        else
        {
          e.HasMorePages = false;
        }
      }

      private void printDoc_EndPrint(object sender, PrintEventArgs e)
      {
        this.txtEULA.FormatRangeDone();
      }
      #endregion


      /// <summary>
      /// Shown is raised on first display, after the form is visible, so focus starts in the
      /// licence text instead of on one of the buttons.
      /// </summary>
      private void EULA_Shown(object sender, EventArgs e)
      {
        this.txtEULA.Focus();
      }
    }
}
