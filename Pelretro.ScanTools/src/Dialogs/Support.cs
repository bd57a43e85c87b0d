/*
 * Shows a borderless support dialog whose texts are replaced on load by localized strings looked
 * up by control name. Pressing, dragging and releasing the mouse on the caption label move the
 * whole form. The Caption setter can be called from any thread, because SetCaption marshals the
 * update to the label's UI thread. Clicking the mail or web link passes a URI to the system shell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Pelretro.ScanTools.Controls;
using Pelretro.Controls;
using static Pelretro.Translation;

namespace Pelretro.ScanTools.Dialogs
{
  /// <summary>
  /// Unterstützungsdialog ...
  /// </summary>
  public class Support : Pelretro.ThreadSafeForm
  {
    /// <summary>
    /// Builds the support form from the designer layout and overwrites its texts with localized
    /// lookups in OnLoad. The three caption mouse handlers share bMouseDown and ptPosition.
    /// MouseDown records the press point, MouseMove moves the form only while the flag is set, and
    /// MouseUp clears it, so dragging depends on that order of events. Writes to Caption go through
    /// SetCaption, which routes itself through Invoke when needed. The link handlers pass fixed
    /// URIs to Process.Start, and bnOK ends a modal showing through its DialogResult.
    /// </summary>
    private bool bMouseDown = false;
    /// <summary>
    /// Mouse position at press time, in the caption label's own coordinates.
    /// </summary>
    private Point ptPosition = new Point(0, 0);

    #region Constructor

    /// <summary>
    /// Builds the whole control tree and wires the mouse and link handlers; no text is localized
    /// until OnLoad runs.
    /// </summary>
    public Support()
    {
      // Required designer constructor
      InitializeComponent();
    }

    #endregion

    #region Loading

    protected override void OnLoad(EventArgs e)
    {
      // Load event subscribers run here, before the localized texts are set below.
      base.OnLoad(e);

      // Language dependent
      textInfo.Rtf = Pelretro.ScanTools.Localization.GetString("PelretroSupport");
      // The key joins control and form names, e.g. "caption" + "Support" gives "captionSupport".
      caption.Text = Pelretro.ScanTools.Localization.GetString(caption.Name + this.Name);
      // Each key is the control's Name, so renaming a control in the designer changes which string
      // is loaded.
      headLineSupport.Text = Pelretro.ScanTools.Localization.GetString(headLineSupport.Name);
      phoneNumberCaption.Text = Pelretro.ScanTools.Localization.GetString(phoneNumberCaption.Name);
      faxNumberCaption.Text = Pelretro.ScanTools.Localization.GetString(faxNumberCaption.Name);
      mailAddressCaption.Text = Pelretro.ScanTools.Localization.GetString(mailAddressCaption.Name);
      webAddressCaption.Text = Pelretro.ScanTools.Localization.GetString(webAddressCaption.Name);
      phoneNumber.Text = Pelretro.ScanTools.Localization.GetString(phoneNumber.Name);
      faxNumber.Text = Pelretro.ScanTools.Localization.GetString(faxNumber.Name);
      linkMail.Text = Pelretro.ScanTools.Localization.GetString(linkMail.Name);
      linkWeb.Text = Pelretro.ScanTools.Localization.GetString(linkWeb.Name);
    }

    #endregion

    #region Initializing

    /// <summary>
    /// Matches SetCaption's signature, so Invoke can call that same method back with the same
    /// argument.
    /// </summary>
    private delegate void SetCaptionCallback(string Caption);
    /// <summary>
    /// Ändert sie Dialog-Caption
    /// </summary>
    private void SetCaption(string Caption)
    {
      // Off the UI thread, Invoke re-enters this method on the UI thread and blocks the caller
      // until the text is set.
      if (this.caption.InvokeRequired)
      {
        SetCaptionCallback d = new SetCaptionCallback(SetCaption);
        // The object array carries the one string argument that is passed on to SetCaption on the
        // UI thread.
        this.caption.Invoke(d, new object[] { Caption });
      }
      else
      {
        this.caption.Text = Caption;
        // Refresh repaints at once instead of waiting for the next paint message.
        this.caption.Refresh();
      }
    }
    /// <summary>
    /// Write-only, so callers can set the caption but not read it back.
    /// </summary>
    public string Caption
    {
      set
      {
        // No field backs the property, so the label's Text is the only place the value is stored.
        SetCaption(value);
      }
    }
    #endregion

    #region Da Events

    private void caption_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      bMouseDown = true;
      // Each press replaces the previous offset, so a new drag starts from wherever the mouse now
      // is on the label.
      this.ptPosition = new Point(e.X, e.Y);
    }

    private void caption_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Example: form at (100,100), pressed at (10,5), mouse now at (30,5) gives a new location of
      // (120,100). The label moves with the form, so the offset holds on later moves.
      if (bMouseDown)
        this.Location = new Point(this.Location.X + e.Location.X - ptPosition.X, this.Location.Y + e.Location.Y - ptPosition.Y);
    }

    private void caption_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Without this reset, every later mouse move over the caption would keep shifting the form.
      bMouseDown = false;
    }
    /// <summary>
    /// The address is a literal here and does not follow linkWeb.Text, which OnLoad may change.
    /// </summary>
    private void linkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The shell opens the URI with the default browser.
      System.Diagnostics.Process.Start("http://www.support.example");
    }
    /// <summary>
    /// As with linkWeb, the address is fixed and ignores the localized linkMail.Text.
    /// </summary>
    private void linkMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // TCORE.txtSupportRequest is appended to the subject unencoded, and the body is left empty.
      System.Diagnostics.Process.Start("mailto:support@support.example?subject=ScanTools" + Pelretro.TCORE.txtSupportRequest + "&body=");
    }
    #endregion

    #region Visual Studio generated

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only on an explicit Dispose, not from the finalizer.
      if (disposing)
      {
        // InitializeComponent never assigns components, so with this code it stays null and the
        // check skips the call.
        if (components != null)
        {
          components.Dispose();
        }
      }
      // Called on both paths, so the base form releases its own resources whether or not disposing
      // is true.
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;


    /// <summary>
    /// OnLoad overwrites most literal texts set here.
    /// </summary>
    private void InitializeComponent()
    {
      this.textInfo = new Pelretro.Controls.RichTextBoxEx();
      this.pnlFill = new System.Windows.Forms.Panel();
      this.pnlInfo = new System.Windows.Forms.Panel();
      this.pnlLinks = new System.Windows.Forms.Panel();
      this.pnlWebAddress = new System.Windows.Forms.Panel();
      this.linkWeb = new System.Windows.Forms.LinkLabel();
      this.webAddressCaption = new System.Windows.Forms.Label();
      this.pnlMail = new System.Windows.Forms.Panel();
      this.linkMail = new System.Windows.Forms.LinkLabel();
      this.mailAddressCaption = new System.Windows.Forms.Label();
      this.pnlSplit1 = new System.Windows.Forms.Panel();
      this.pnlFAX = new System.Windows.Forms.Panel();
      this.faxNumber = new System.Windows.Forms.Label();
      this.faxNumberCaption = new System.Windows.Forms.Label();
      this.pnlPhone = new System.Windows.Forms.Panel();
      this.phoneNumber = new System.Windows.Forms.Label();
      this.phoneNumberCaption = new System.Windows.Forms.Label();
      this.pnlHeadLine = new System.Windows.Forms.Panel();
      this.headLineSupport = new System.Windows.Forms.Label();
      this.pnlControl = new System.Windows.Forms.Panel();
      this.bnOK = new Pelretro.ScanTools.Controls.MButton();
      this.pnlCaption = new System.Windows.Forms.Panel();
      this.caption = new System.Windows.Forms.Label();
      this.pnlMain = new System.Windows.Forms.Panel();
      this.pnlFill.SuspendLayout();
      this.pnlInfo.SuspendLayout();
      this.pnlLinks.SuspendLayout();
      this.pnlWebAddress.SuspendLayout();
      this.pnlMail.SuspendLayout();
      this.pnlFAX.SuspendLayout();
      this.pnlPhone.SuspendLayout();
      this.pnlHeadLine.SuspendLayout();
      this.pnlControl.SuspendLayout();
      this.pnlCaption.SuspendLayout();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // textInfo
      // 
      this.textInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textInfo.Location = new System.Drawing.Point(12, 12);
      this.textInfo.MouseInteractionDisabled = true;
      this.textInfo.Name = "textInfo";
      this.textInfo.Size = new System.Drawing.Size(352, 188);
      this.textInfo.TabIndex = 0;
      this.textInfo.TabStop = false;
      this.textInfo.Text = "";
      // 
      // pnlFill
      // 
      this.pnlFill.BackColor = System.Drawing.Color.White;
      this.pnlFill.Controls.Add(this.pnlInfo);
      this.pnlFill.Controls.Add(this.pnlLinks);
      this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlFill.Location = new System.Drawing.Point(1, 37);
      this.pnlFill.Name = "pnlFill";
      this.pnlFill.Size = new System.Drawing.Size(598, 212);
      this.pnlFill.TabIndex = 5;
      // 
      // pnlInfo
      // 
      this.pnlInfo.Controls.Add(this.textInfo);
      this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlInfo.Location = new System.Drawing.Point(0, 0);
      this.pnlInfo.Name = "pnlInfo";
      this.pnlInfo.Padding = new System.Windows.Forms.Padding(12);
      this.pnlInfo.Size = new System.Drawing.Size(376, 212);
      this.pnlInfo.TabIndex = 0;
      // 
      // pnlLinks
      // 
      this.pnlLinks.Controls.Add(this.pnlWebAddress);
      this.pnlLinks.Controls.Add(this.pnlMail);
      this.pnlLinks.Controls.Add(this.pnlSplit1);
      this.pnlLinks.Controls.Add(this.pnlFAX);
      this.pnlLinks.Controls.Add(this.pnlPhone);
      this.pnlLinks.Controls.Add(this.pnlHeadLine);
      this.pnlLinks.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlLinks.Location = new System.Drawing.Point(376, 0);
      this.pnlLinks.Name = "pnlLinks";
      this.pnlLinks.Padding = new System.Windows.Forms.Padding(8);
      this.pnlLinks.Size = new System.Drawing.Size(222, 212);
      this.pnlLinks.TabIndex = 1;
      // 
      // pnlWebAddress
      // 
      this.pnlWebAddress.Controls.Add(this.linkWeb);
      this.pnlWebAddress.Controls.Add(this.webAddressCaption);
      this.pnlWebAddress.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlWebAddress.Location = new System.Drawing.Point(8, 113);
      this.pnlWebAddress.Name = "pnlWebAddress";
      this.pnlWebAddress.Size = new System.Drawing.Size(206, 21);
      this.pnlWebAddress.TabIndex = 5;
      // 
      // linkWeb
      // 
      this.linkWeb.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkWeb.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.linkWeb.LinkColor = System.Drawing.Color.Red;
      this.linkWeb.Location = new System.Drawing.Point(66, 0);
      this.linkWeb.Name = "linkWeb";
      this.linkWeb.Size = new System.Drawing.Size(140, 21);
      this.linkWeb.TabIndex = 1;
      this.linkWeb.TabStop = true;
      this.linkWeb.Text = "www.support.example";
      this.linkWeb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.linkWeb.VisitedLinkColor = System.Drawing.Color.Red;
      this.linkWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWeb_LinkClicked);
      // 
      // webAddressCaption
      // 
      this.webAddressCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this.webAddressCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.webAddressCaption.Location = new System.Drawing.Point(0, 0);
      this.webAddressCaption.Name = "webAddressCaption";
      this.webAddressCaption.Size = new System.Drawing.Size(66, 21);
      this.webAddressCaption.TabIndex = 0;
      this.webAddressCaption.Text = "Internet";
      this.webAddressCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pnlMail
      // 
      this.pnlMail.Controls.Add(this.linkMail);
      this.pnlMail.Controls.Add(this.mailAddressCaption);
      this.pnlMail.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlMail.Location = new System.Drawing.Point(8, 92);
      this.pnlMail.Name = "pnlMail";
      this.pnlMail.Size = new System.Drawing.Size(206, 21);
      this.pnlMail.TabIndex = 4;
      // 
      // linkMail
      // 
      this.linkMail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkMail.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.linkMail.LinkColor = System.Drawing.Color.Red;
      this.linkMail.Location = new System.Drawing.Point(72, 0);
      this.linkMail.Name = "linkMail";
      this.linkMail.Size = new System.Drawing.Size(134, 21);
      this.linkMail.TabIndex = 1;
      this.linkMail.TabStop = true;
      this.linkMail.Text = "support@support.example";
      this.linkMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.linkMail.VisitedLinkColor = System.Drawing.Color.Red;
      this.linkMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMail_LinkClicked);
      // 
      // mailAddressCaption
      // 
      this.mailAddressCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this.mailAddressCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mailAddressCaption.Location = new System.Drawing.Point(0, 0);
      this.mailAddressCaption.Name = "mailAddressCaption";
      this.mailAddressCaption.Size = new System.Drawing.Size(72, 21);
      this.mailAddressCaption.TabIndex = 0;
      this.mailAddressCaption.Text = "E-Mail";
      this.mailAddressCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pnlSplit1
      // 
      this.pnlSplit1.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlSplit1.Location = new System.Drawing.Point(8, 86);
      this.pnlSplit1.Name = "pnlSplit1";
      this.pnlSplit1.Size = new System.Drawing.Size(206, 6);
      this.pnlSplit1.TabIndex = 3;
      // 
      // pnlFAX
      // 
      this.pnlFAX.Controls.Add(this.faxNumber);
      this.pnlFAX.Controls.Add(this.faxNumberCaption);
      this.pnlFAX.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlFAX.Location = new System.Drawing.Point(8, 65);
      this.pnlFAX.Name = "pnlFAX";
      this.pnlFAX.Size = new System.Drawing.Size(206, 21);
      this.pnlFAX.TabIndex = 2;
      // 
      // faxNumber
      // 
      this.faxNumber.Dock = System.Windows.Forms.DockStyle.Fill;
      this.faxNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.faxNumber.Location = new System.Drawing.Point(94, 0);
      this.faxNumber.Name = "faxNumber";
      this.faxNumber.Size = new System.Drawing.Size(112, 21);
      this.faxNumber.TabIndex = 1;
      this.faxNumber.Text = "+00 00 - 000000 001";
      this.faxNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // faxNumberCaption
      // 
      this.faxNumberCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this.faxNumberCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.faxNumberCaption.Location = new System.Drawing.Point(0, 0);
      this.faxNumberCaption.Name = "faxNumberCaption";
      this.faxNumberCaption.Size = new System.Drawing.Size(94, 21);
      this.faxNumberCaption.TabIndex = 0;
      this.faxNumberCaption.Text = "fax number";
      this.faxNumberCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pnlPhone
      // 
      this.pnlPhone.Controls.Add(this.phoneNumber);
      this.pnlPhone.Controls.Add(this.phoneNumberCaption);
      this.pnlPhone.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlPhone.Location = new System.Drawing.Point(8, 44);
      this.pnlPhone.Name = "pnlPhone";
      this.pnlPhone.Size = new System.Drawing.Size(206, 21);
      this.pnlPhone.TabIndex = 1;
      // 
      // phoneNumber
      // 
      this.phoneNumber.Dock = System.Windows.Forms.DockStyle.Fill;
      this.phoneNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.phoneNumber.Location = new System.Drawing.Point(94, 0);
      this.phoneNumber.Name = "phoneNumber";
      this.phoneNumber.Size = new System.Drawing.Size(112, 21);
      this.phoneNumber.TabIndex = 1;
      this.phoneNumber.Text = "+00 00 - 000000 00";
      this.phoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // phoneNumberCaption
      // 
      this.phoneNumberCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this.phoneNumberCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.phoneNumberCaption.Location = new System.Drawing.Point(0, 0);
      this.phoneNumberCaption.Name = "phoneNumberCaption";
      this.phoneNumberCaption.Size = new System.Drawing.Size(94, 21);
      this.phoneNumberCaption.TabIndex = 0;
      this.phoneNumberCaption.Text = "phone number";
      this.phoneNumberCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pnlHeadLine
      // 
      this.pnlHeadLine.Controls.Add(this.headLineSupport);
      this.pnlHeadLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlHeadLine.Location = new System.Drawing.Point(8, 8);
      this.pnlHeadLine.Name = "pnlHeadLine";
      this.pnlHeadLine.Size = new System.Drawing.Size(206, 36);
      this.pnlHeadLine.TabIndex = 0;
      // 
      // headLineSupport
      // 
      this.headLineSupport.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headLineSupport.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.headLineSupport.Location = new System.Drawing.Point(0, 0);
      this.headLineSupport.Name = "headLineSupport";
      this.headLineSupport.Size = new System.Drawing.Size(206, 36);
      this.headLineSupport.TabIndex = 0;
      this.headLineSupport.Text = "technical support";
      this.headLineSupport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // pnlControl
      // 
      this.pnlControl.BackColor = System.Drawing.Color.White;
      this.pnlControl.Controls.Add(this.bnOK);
      this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlControl.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      this.pnlControl.Location = new System.Drawing.Point(1, 249);
      this.pnlControl.Name = "pnlControl";
      this.pnlControl.Size = new System.Drawing.Size(598, 70);
      this.pnlControl.TabIndex = 4;
      // 
      // bnOK
      // 
      this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.bnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
      this.bnOK.FlatAppearance.BorderSize = 0;
      this.bnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
      this.bnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(231)))));
      this.bnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.bnOK.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bnOK.Location = new System.Drawing.Point(233, 10);
      this.bnOK.Name = "bnOK";
      this.bnOK.Size = new System.Drawing.Size(120, 50);
      this.bnOK.TabIndex = 4;
      this.bnOK.Text = "OK";
      this.bnOK.UseVisualStyleBackColor = true;
      // 
      // pnlCaption
      // 
      this.pnlCaption.BackColor = System.Drawing.Color.Transparent;
      this.pnlCaption.Controls.Add(this.caption);
      this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlCaption.Location = new System.Drawing.Point(1, 1);
      this.pnlCaption.Name = "pnlCaption";
      this.pnlCaption.Size = new System.Drawing.Size(598, 36);
      this.pnlCaption.TabIndex = 3;
      // 
      // caption
      // 
      this.caption.Cursor = System.Windows.Forms.Cursors.Hand;
      this.caption.Dock = System.Windows.Forms.DockStyle.Fill;
      this.caption.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.caption.ForeColor = System.Drawing.Color.Gray;
      this.caption.Location = new System.Drawing.Point(0, 0);
      this.caption.Name = "caption";
      this.caption.Size = new System.Drawing.Size(598, 36);
      this.caption.TabIndex = 0;
      this.caption.Text = "caption";
      this.caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.caption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.caption_MouseDown);
      this.caption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.caption_MouseMove);
      this.caption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.caption_MouseUp);
      // 
      // pnlMain
      // 
      this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
      this.pnlMain.Controls.Add(this.pnlFill);
      this.pnlMain.Controls.Add(this.pnlControl);
      this.pnlMain.Controls.Add(this.pnlCaption);
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 0);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Padding = new System.Windows.Forms.Padding(1);
      this.pnlMain.Size = new System.Drawing.Size(600, 320);
      this.pnlMain.TabIndex = 1;
      // 
      // Support
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(600, 320);
      this.Controls.Add(this.pnlMain);
      this.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "Support";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Support";
      this.pnlFill.ResumeLayout(false);
      this.pnlInfo.ResumeLayout(false);
      this.pnlLinks.ResumeLayout(false);
      this.pnlWebAddress.ResumeLayout(false);
      this.pnlMail.ResumeLayout(false);
      this.pnlFAX.ResumeLayout(false);
      this.pnlPhone.ResumeLayout(false);
      this.pnlHeadLine.ResumeLayout(false);
      this.pnlControl.ResumeLayout(false);
      this.pnlCaption.ResumeLayout(false);
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Each control's Name matches its field name, and OnLoad uses that Name as a lookup key.
    /// </summary>
    private Pelretro.Controls.RichTextBoxEx textInfo;
    private Panel pnlFill;
    private Panel pnlLinks;
    private Panel pnlInfo;
    private Panel pnlControl;
    private Panel pnlCaption;
    private Label caption;
    private Panel pnlWebAddress;
    private LinkLabel linkWeb;
    private Label webAddressCaption;
    private Panel pnlMail;
    private LinkLabel linkMail;
    private Label mailAddressCaption;
    private Panel pnlSplit1;
    private Panel pnlFAX;
    private Label faxNumber;
    private Label faxNumberCaption;
    private Panel pnlPhone;
    private Label phoneNumber;
    private Label phoneNumberCaption;
    private Panel pnlHeadLine;
    private Label headLineSupport;
    private Panel pnlMain;
    /// <summary>
    /// Its DialogResult of OK closes a modal dialog without any click handler.
    /// </summary>
    private Pelretro.ScanTools.Controls.MButton bnOK;
  }
}
