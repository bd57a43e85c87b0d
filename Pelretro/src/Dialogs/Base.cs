/*
 * Builds a modal dialog with a title band, a content panel that callers fill through UserPanel,
 * and a right-hand column holding one button for each flag set in a MessageBoxButtons value. The
 * constructor turns the flags into MButton instances, greys out Send when mail is switched off or
 * no mail client is registered, then lays the buttons out and marks the default one. Keyboard
 * handling and setSelectedButton share currSelectedButton, an index into buttons, to move the
 * highlighted default button, and Enter clicks it. OK, Cancel, Yes, No and Quit (Abort) close the dialog with a
 * matching DialogResult, while Print, Save and Send raise OnActionButtonClicked and leave it open.
 * The title, caption and button setters move onto the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using Pelretro.ViewController;
using Pelretro.Controls;

namespace Pelretro.Dialogs
{
  public class Base : ThreadSafeForm
  {
    #region "used enumerations"

    /// <summary>
    /// Each value is a single bit so several buttons can be combined with |. The constructor relies
    /// on each value being 1 shifted left by its position in declaration order, so a new member
    /// must take the next power of two.
    /// </summary>
    public enum MessageBoxButtons
    {
      OK = 1,
      Cancel = 2,
      Yes = 4,
      No = 8,
      Save = 16,
      Send = 32,
      Print = 64,
      Quit = 128,
    }

    /// <summary>
    /// Static and shared by every dialog. It is read when a Send button is built and whenever the
    /// selection moves.
    /// </summary>
    public static bool MailEnabled = true;//Bug 7588 - Stop users being able to take confidential data when the fax option has been disabled.

    #endregion

    #region "Protected Variables"

    /// <summary>
    /// Set only while a Send button is being built, from the mail-client registry entry.
    /// </summary>
    bool MailClientAvailable = false;
    /// <summary>
    /// Buttons in enum order; currSelectedButton indexes this list, not dialogButtons.
    /// </summary>
    private List<MButton> buttons;
    private int currSelectedButton;
    public DialogPriorities DialogPriority = DialogPriorities.Normal;
    string dialogTitle = String.Empty;
    string dialogCaption = String.Empty;
    /// <summary>
    /// Buttons as placed on screen by setButtons, in the reverse of the order passed in; the
    /// Buttons property returns this list.
    /// </summary>
    List<MButton> dialogButtons = new List<MButton>();

    #endregion
    #region "Form variable declarations"

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlFill;
    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.Panel pnl_dialogTitle;
    protected System.Windows.Forms.Label lblDialogTitle;
    protected System.Windows.Forms.PictureBox pb_pelretro;
    public System.Windows.Forms.Panel userPanel;
    public System.Windows.Forms.Panel flp_buttonContainer;

    #endregion
    #region "Delegates"

    private delegate void setDialogTitleCallback(string Title);
    private delegate void setDialogCaptionCallback(string Caption);
    private delegate void setButtonsCallback(List<MButton> Buttons);

    #endregion
    #region "Construction"

    public Base()
    {
      InitializeComponent();

    }

    public enum MessageBoxIcons
    {
      None,
      Error,
      Hand,
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Base">Base</see> class.
    /// </summary>
    /// <param name="Buttons">Value containing the buttons to be displayed on the dialog.</param>
    /// <param name="Default">The current default button.</param>
    public Base(MessageBoxButtons Buttons, MessageBoxButtons Default)
    {
      InitializeComponent();
      // Sets the form's own TopMost. The TopMost property declared below hides it, so base is
      // needed here.
      base.TopMost = true;
      System.Drawing.ColorConverter col = new ColorConverter();
      Color backColor = (Color)col.ConvertFromString("#E1E1E1");
      this.flp_buttonContainer.BackColor = backColor;
      this.userPanel.BackColor = backColor;
      // i is the flag bit for enum position j (1, 2, 4 and so on) and is doubled at the end of
      // every pass. For Buttons = OK | Cancel (3) with Default = Cancel, passes j = 0 and 1 add OK
      // and Cancel, the later passes add nothing, and currSelectedButton ends as 1.
      int i = 1;
      buttons = new List<MButton>();
      // GetNames and GetValues list members sorted by value, so messageboxes[j] names the member
      // whose bit is i.
      List<string> messageboxes = Enum.GetNames(typeof(MessageBoxButtons)).ToList();
      for (int j = 0; j < Enum.GetValues(typeof(MessageBoxButtons)).Length; j++)
      {
        if (0 < ((int)Buttons & i))
        {
          // A bare file name is resolved against the process's current directory.
          if ((i != (int)MessageBoxButtons.Send) || File.Exists("SendMail.exe")) // Send not displayed if 'SendMail.exe' doesn't exist.
          {
            // The label text is looked up under the key "bn" plus the member name, for example
            // bnSave.
            MButton addButton = new MButton(Localization.GetString("bn" + messageboxes[j]), false);
            // Tag keeps the enum value and Name keeps the member name; Button_Click and
            // setSelectedButton match on Name.
            addButton.Tag = Enum.GetValues(typeof(MessageBoxButtons)).GetValue(j);
            addButton.Dock = DockStyle.Fill;

            if (messageboxes[j].Equals(MessageBoxButtons.Send.ToString()))
            {
              //Check to see if we have a mail client
              string path = Microsoft.Win32.Registry
              .GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\Mail",
                   "", "none") as string;

                // Registry.GetValue returns null when the key is missing, and "none" when the key
                // exists without a default value. Both cases, and an empty value, mark the client
                // as unavailable.
                if (!string.IsNullOrEmpty(path))
                {
                    MailClientAvailable = !path.Equals("") && !path.Equals("none");
                }
                else
                {
                    MailClientAvailable = false;
                }


              //if the mail has been disabled for this pharmacy or we don't have a mail client
              if (!MailEnabled || !MailClientAvailable)
              {
                // A disabled Send button stays in the list, so it still takes an index in buttons.
                addButton.BackColor = Color.LightGray;
                addButton.Enabled = false;
                addButton.TabStop = false;
              }
            }

            addButton.Name = messageboxes[j];
            buttons.Add(addButton);
            addButton.Click += Button_Click;
            // If Default names no button that was shown, currSelectedButton keeps its initial 0,
            // which is the first button.
            if (messageboxes[j].Equals(Default.ToString()))
            {
              this.currSelectedButton = buttons.Count - 1;
            }
          }
        }
        i <<= 1;
      }
      this.setButtons(this.buttons);
      this.setSelectedButton(this.currSelectedButton);
    }
    #endregion

    #region "Accessors"
    /// <summary>
    /// Calls itself through Invoke on the UI thread when reached from another thread, then writes
    /// the window text.
    /// </summary>
    private void setDialogTitle(string Title)
    {
      if (this.InvokeRequired)
      {
        setDialogTitleCallback d = new setDialogTitleCallback(setDialogTitle);
        this.Invoke(d, (new object[] { Title }));
      }
      else
      {
        this.Text = Title;
        this.Refresh();
      }
    }

    /// <summary>
    /// Setting this stores the text and shows it as the window caption; DialogCaption drives the
    /// large label instead.
    /// </summary>
    public string DialogTitle
    {
      get
      {
        return this.dialogTitle;
      }
      set
      {
        this.dialogTitle = value;
        this.setDialogTitle(this.dialogTitle);
      }
    }

    private void setDialogCaption(string Caption)
    {
      if (this.lblDialogTitle.InvokeRequired)
      {
        setDialogCaptionCallback d = new setDialogCaptionCallback(setDialogCaption);
        this.lblDialogTitle.Invoke(d, (new object[] { Caption }));
      }
      else
      {
        this.lblDialogTitle.Text = Caption;
        this.lblDialogTitle.Refresh();
      }
    }

    public string DialogCaption
    {
      get
      {
        return this.dialogCaption;
      }
      set
      {
        this.dialogCaption = value;
        this.setDialogCaption(this.dialogCaption);
      }
    }

   

    public Panel UserPanel
    {
      get
      {
        return userPanel;
      }
    }

    /// <summary>
    /// Rebuilds the button column from scratch, wrapping each button in a 120 by 60 panel with 5
    /// pixels of padding.
    /// </summary>
    private void setButtons(List<MButton> Buttons)
    {
      if (this.flp_buttonContainer.InvokeRequired)
      {
        setButtonsCallback d = new setButtonsCallback(setButtons);
        this.flp_buttonContainer.Invoke(d, (new object[] { Buttons }));
      }
      else
      {
        this.dialogButtons.Clear();
        this.flp_buttonContainer.Controls.Clear();
        // The loop runs backwards because WinForms docks the last-added control first, so
        // Buttons[0] ends up at the top.
        for (int i = Buttons.Count - 1; i > -1; i--)
        {
          //A panel within which to embed the button.
          Panel buttonWrapper = new Panel();
          buttonWrapper.Size = new Size(120, 60);
          buttonWrapper.Padding = new Padding(5);
          buttonWrapper.Dock = DockStyle.Top;
          buttonWrapper.Controls.Add(Buttons[i]);
          this.dialogButtons.Add(Buttons[i]);
          this.flp_buttonContainer.Controls.Add(buttonWrapper);
        }
        this.flp_buttonContainer.Refresh();
      }
    }

    #endregion

    #region "Delegate Methods"

    /// <summary>
    /// Wraps from the last index back to 0; selectPrevButton wraps the other way.
    /// </summary>
    private void selectNextButton()
    {
      this.currSelectedButton++;
      if (this.currSelectedButton >= this.buttons.Count)
      {
        this.currSelectedButton = 0;
      }
      this.setSelectedButton(this.currSelectedButton);
    }

    private void selectPrevButton()
    {
      this.currSelectedButton--;
      if (this.currSelectedButton < 0)
      {
        this.currSelectedButton = this.buttons.Count - 1;
      }
      if (!MailEnabled && this.buttons.Count > 1 && this.buttons[this.currSelectedButton].Name.Equals(MessageBoxButtons.Send.ToString()))
      {
        this.selectPrevButton();
        return;
      }
      this.setSelectedButton(this.currSelectedButton);
    }

    /// <summary>
    /// Exactly one button has Default set: the one at CurrSelectedButton.
    /// </summary>
    private void setSelectedButton(int CurrSelectedButton)
    {
      this.currSelectedButton = CurrSelectedButton;
      for (int i = 0; i < this.buttons.Count; i++)
      {
        if (i == this.currSelectedButton)
        {
          this.buttons[i].Default = true;
        }
        else
        {
          this.buttons[i].Default = false;
        }
      }


      //Bug 7588 - Stop users being able to take confidential data when the fax option has been disabled.
      if (!MailEnabled)
      {
        // When mail is off, the selection steps past Send to the next button, so the highlight
        // does not rest on it.
        if (this.buttons.Count > 1 && buttons[this.currSelectedButton].Name.Equals(MessageBoxButtons.Send.ToString()))
        {
            this.selectNextButton();
        }
      }
      this.flp_buttonContainer.Refresh();
    }

    #endregion
    #region "Events"

    /// <summary>
    /// Raised for Print, Save and Send with the clicked MButton as sender; the dialog stays open.
    /// </summary>
    public event EventHandler OnActionButtonClicked;

    /// <summary>
    /// Chooses the action by the button's Name. Setting DialogResult on a form shown modally closes
    /// it.
    /// </summary>
    private void Button_Click(object sender, EventArgs e)
    {
      MButton sndr = (MButton)sender;
      if (sndr.Name.Equals(MessageBoxButtons.OK.ToString()))
      {
        this.DialogResult = DialogResult.OK;
      }
      else if (sndr.Name.Equals(MessageBoxButtons.Cancel.ToString()))
      {
        this.DialogResult = DialogResult.Cancel;
      }
      else if (sndr.Name.Equals(MessageBoxButtons.Yes.ToString()))
      {
        this.DialogResult = DialogResult.Yes;
      }
      else if (sndr.Name.Equals(MessageBoxButtons.No.ToString()))
      {
        this.DialogResult = DialogResult.No;
      }
      else if (sndr.Name.Equals(MessageBoxButtons.Quit.ToString()))
      {
        this.DialogResult = DialogResult.Abort;
      }
      else if (sndr.Name.Equals(MessageBoxButtons.Print.ToString()))
      {
        if (OnActionButtonClicked != null)
        {
          OnActionButtonClicked(sender, e);
        }
      }
      else if (sndr.Name.Equals(MessageBoxButtons.Save.ToString()))
      {
        if (OnActionButtonClicked != null)
        {
          OnActionButtonClicked(sender, e);
        }
      }
      else if (sndr.Name.Equals(MessageBoxButtons.Send.ToString()))
      {
        if (OnActionButtonClicked != null)
        {
          OnActionButtonClicked(sender, e);
        }
      }
    }

    /// <summary>
    /// The getter returns the on-screen order. The setter replaces the shown buttons but leaves
    /// buttons, and so keyboard selection, as the constructor built it.
    /// </summary>
    public List<MButton> Buttons
    {
      get { return this.dialogButtons; }
      set { this.setButtons(value); }
    }
    #endregion

    #region "Base Class Overrides"

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.Focus();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
    #region "Graphics"

    private void flp_buttonContainer_Paint(object sender, PaintEventArgs e)
    {
      CoreLib c = new CoreLib();
      c.DrawControlInnerShadow(e.Graphics, true, true, false, false);
    }

    #endregion
    #region "Keyboard overrides"

    /// <summary>
    /// Returning true marks Tab and Enter as handled, so they do not reach the focused control.
    /// Other keys go through the normal dialog handling.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
      switch (keyData)
      {
        case Keys.Tab:
          this.selectNextButton();
          break;
        case Keys.Enter:
          // Enter clicks whichever button is selected, wherever the focus is.
          this.buttons[this.currSelectedButton].PerformClick();
          break;
        default:
          return base.ProcessDialogKey(keyData);
      }
      return true;
    }

    /// <summary>
    /// KeyPreview is on, so arrow keys reach this form-level handler. Up moves to the next index
    /// and Down moves to the previous one.
    /// </summary>
    protected override void OnKeyUp(KeyEventArgs e)
    {
      if (e.KeyData == Keys.Up)
      {
        this.selectNextButton();
      }
      else if (e.KeyData == Keys.Down)
      {
        this.selectPrevButton();
      }

      base.OnKeyUp(e);
    }

    #endregion

    #region "UI selectors"

    private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {

    }

    /// <summary>
    /// Hides the form's TopMost: InitializeComponent's this.TopMost = true sets this property, not
    /// the window's. Callers set it to false to drop the topmost state once the dialog is shown.
    /// </summary>
    public bool TopMost { get; set; }

    /// <summary>
    /// The window only loses its topmost state here, after it is first shown, and only when the
    /// caller set TopMost to false.
    /// </summary>
    private void Base_Shown(object sender, EventArgs e)
    {
      if (!TopMost)
      {
        base.TopMost = false;
      }
    }

    private void Base_Load(object sender, EventArgs e)
    {
      Focus();
      // Activate brings the dialog to the front when it loads.
      this.Activate();
    }

    #endregion

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.pnlFill = new System.Windows.Forms.Panel();
      this.userPanel = new System.Windows.Forms.Panel();
      this.pnl_dialogTitle = new System.Windows.Forms.Panel();
      this.lblDialogTitle = new System.Windows.Forms.Label();
      this.pb_pelretro = new System.Windows.Forms.PictureBox();
      this.flp_buttonContainer = new System.Windows.Forms.Panel();
      this.pnlMain = new System.Windows.Forms.Panel();
      this.pnlFill.SuspendLayout();
      this.pnl_dialogTitle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pb_pelretro)).BeginInit();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlFill
      // 
      this.pnlFill.BackColor = System.Drawing.Color.White;
      this.pnlFill.Controls.Add(this.userPanel);
      this.pnlFill.Controls.Add(this.pnl_dialogTitle);
      this.pnlFill.Controls.Add(this.flp_buttonContainer);
      this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlFill.Location = new System.Drawing.Point(0, 0);
      this.pnlFill.Name = "pnlFill";
      this.pnlFill.Size = new System.Drawing.Size(630, 400);
      this.pnlFill.TabIndex = 5;
      // 
      // userPanel
      // 
      this.userPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
      this.userPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.userPanel.Location = new System.Drawing.Point(0, 50);
      this.userPanel.Name = "userPanel";
      this.userPanel.Padding = new System.Windows.Forms.Padding(8);
      this.userPanel.Size = new System.Drawing.Size(500, 350);
      this.userPanel.TabIndex = 0;
      // 
      // pnl_dialogTitle
      // 
      this.pnl_dialogTitle.Controls.Add(this.lblDialogTitle);
      this.pnl_dialogTitle.Controls.Add(this.pb_pelretro);
      this.pnl_dialogTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnl_dialogTitle.Location = new System.Drawing.Point(0, 0);
      this.pnl_dialogTitle.Name = "pnl_dialogTitle";
      this.pnl_dialogTitle.Size = new System.Drawing.Size(500, 50);
      this.pnl_dialogTitle.TabIndex = 4;
      // 
      // lblDialogTitle
      // 
      this.lblDialogTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblDialogTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDialogTitle.ForeColor = System.Drawing.Color.Black;
      this.lblDialogTitle.Location = new System.Drawing.Point(0, 0);
      this.lblDialogTitle.Name = "lblDialogTitle";
      this.lblDialogTitle.Padding = new System.Windows.Forms.Padding(11, 0, 0, 0);
      this.lblDialogTitle.Size = new System.Drawing.Size(366, 50);
      this.lblDialogTitle.TabIndex = 1;
      this.lblDialogTitle.Text = "DialogTitle";
      this.lblDialogTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pb_pelretro
      // 
      this.pb_pelretro.Dock = System.Windows.Forms.DockStyle.Right;
      this.pb_pelretro.Image = ImageResources.Pelretro;
      this.pb_pelretro.Location = new System.Drawing.Point(366, 0);
      this.pb_pelretro.Name = "pb_pelretro";
      this.pb_pelretro.Size = new System.Drawing.Size(134, 50);
      this.pb_pelretro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_pelretro.TabIndex = 2;
      this.pb_pelretro.TabStop = false;
      // 
      // flp_buttonContainer
      // 
      this.flp_buttonContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
      this.flp_buttonContainer.Dock = System.Windows.Forms.DockStyle.Right;
      this.flp_buttonContainer.Location = new System.Drawing.Point(500, 0);
      this.flp_buttonContainer.Name = "flp_buttonContainer";
      this.flp_buttonContainer.Padding = new System.Windows.Forms.Padding(5, 50, 5, 5);
      this.flp_buttonContainer.Size = new System.Drawing.Size(130, 400);
      this.flp_buttonContainer.TabIndex = 3;
      this.flp_buttonContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.flp_buttonContainer_Paint);
      // 
      // pnlMain
      // 
      this.pnlMain.BackColor = System.Drawing.Color.Gray;
      this.pnlMain.Controls.Add(this.pnlFill);
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 0);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(630, 400);
      this.pnlMain.TabIndex = 1;
      // 
      // Base
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(630, 400);
      this.Controls.Add(this.pnlMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.Name = "Base";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.TopMost = true;
      this.Load += new System.EventHandler(this.Base_Load);
      this.Shown += new System.EventHandler(this.Base_Shown);
      this.pnlFill.ResumeLayout(false);
      this.pnl_dialogTitle.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pb_pelretro)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
