/*
 * Builds a dialog frame out of a three-part header, a content panel and a right-hand side panel
 * whose upper part holds OK and Cancel buttons. The configured DialogButtons value is stored when
 * the dialog is constructed and applied in OnLoad, which also replaces the designer button texts
 * with translated ones. Each caption setter uses Invoke to move the write onto the control's
 * thread when called from elsewhere. Both button handlers set DialogResult and then close the
 * form, so a ShowDialog caller reads OK or Cancel.
 */
using System;
using System.Windows.Forms;


using System.Drawing.Text;


using Pelretro.ScanTools.Controls;

using System.Drawing;



using Pelretro;


namespace Pelretro.ScanTools.Dialogs {
    public class Base : ThreadSafeNoCloseForm {

        #region Members

        /// <summary>
        /// The CoreLib
        /// </summary>
        private CoreLib _0coreLib = null;

        /// <summary>
        /// Gets the Corelib.
        /// </summary>
        protected CoreLib CoreLib {
            get {
                // The CoreLib instance is created on first access, here from the first paint of
                // pnlControl, and is reused for every later paint.
                if (this._0coreLib == null) {
                    this._0coreLib = new CoreLib(null);
                }
                return this._0coreLib;
            }
        }
        #endregion


        /// <summary>
        /// The ctor
        /// </summary>
        public Base() {
            // Leaves buttons at its field default OKCancel, so both buttons show once the dialog
            // loads.
            InitializeComponent();
        }

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="Buttons">The Buttons</param>
        public Base( DialogButtons Buttons ) {

            this.InitializeComponent();

            // Only stored here; the visibility and panel height follow in OnLoad through
            // setButtonVisible.
            this.buttons = Buttons;
        }



        /// <summary>
        /// The OnLoad method to load the basic template of the Dialogsbox. Sets the visibility of the
        /// configured buttons and their translated texts
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad( EventArgs e ) {
            base.OnLoad(e);

            // Runs after base.OnLoad and once the controls exist, so the panel height is computed
            // from the real button heights.
            this.setButtonVisible(this.buttons);

            // Overwrites the designer texts "OK" and "Abbrechen" with the values from TCORE on
            // every load.
            this.actionOK.Text = TCORE.bnOK;
            this.actionCancel.Text = TCORE.bnCancel;
       }



        #region Properties

        /// <summary>
        /// The Dock for the configured buttons
        /// </summary>
        public enum ButtomDockDirection {
            Top, Bottom
        }

        /// <summary>
        /// Starts at Top, which matches the Dock that InitializeComponent gives pnlControlButtons.
        /// </summary>
        private ButtomDockDirection buttonDock = ButtomDockDirection.Top;

        public ButtomDockDirection ButtonDock {
            get {
                return this.buttonDock;
            }
            set {
                this.buttonDock = value;
                // A value outside Top and Bottom is stored in the field but leaves the panel's
                // Dock unchanged. With Bottom, pnlUserButtons still fills the space left above.
                switch( this.buttonDock ) {

                    case ButtomDockDirection.Top:
                        this.pnlControlButtons.Dock = DockStyle.Top;
                        break;
                    case ButtomDockDirection.Bottom:
                        this.pnlControlButtons.Dock = DockStyle.Bottom;
                        break;
                }

            }
        }


        /// <summary>
        /// The buttons shown by the dialog
        /// </summary>
        public enum DialogButtons {
            /// <summary>
            /// The values act as bit flags: OKCancel is 3, which is OK (1) combined with Cancel
            /// (2).
            /// </summary>
            OK = 1, Cancel = 2, OKCancel = 3
        }

        /// <summary>
        /// Starts as red, but it reaches the buttons only when the setter runs. Until then they
        /// keep the gray feedback color set in InitializeComponent.
        /// </summary>
        Color buttonFeedBackColor = Color.Red;
        public Color ButtonFeedBackColor {
            get {
                return this.buttonFeedBackColor;
            }
            set {
                this.buttonFeedBackColor = value;
                this.actionOK.ActionButtonFeedBackColor = this.actionCancel.ActionButtonFeedBackColor = this.buttonFeedBackColor;
            }
        }

        DialogButtons buttons = DialogButtons.OKCancel;
        public DialogButtons Buttons {
            get {
                return this.buttons;
            }
            set {
                this.buttons = value;
                // Applies the new value at once, so changing Buttons after load resizes the button
                // panel immediately.
                this.setButtonVisible(this.buttons);
            }
        }

        #region DlgCaption, Middle and Right

        /// <summary>
        /// Will set the caption for the template
        /// </summary>
        /// <param name="Caption">The caption</param>
        private delegate void SetCaptionCallback( string Caption );
        private void SetCaption( string Caption ) {
            // When called off the UI thread, the method re-enters itself through Invoke and waits
            // there until the label text is set.
            if( this.caption.InvokeRequired ) {
                SetCaptionCallback d = new SetCaptionCallback(this.SetCaption);
                this.caption.Invoke(d, new object[] { Caption });
            } else {
                this.caption.Text = Caption;
            }
        }

        /// <summary>
        /// Gets or sets the caption for the template
        /// </summary>
        public String Caption {

            get {
                return this.caption.Text;
            }

            set {
                this.SetCaption(value);
            }

        }

        /// <summary>
        /// Will set the middle caption for the template
        /// </summary>
        /// <param name="Caption">The middle caption</param>
        private delegate void SetCaptionMiddleCallback( string Caption );
        /// <summary>
        /// Works like SetCaption, calling Invoke on captionMiddle to re-enter itself on the UI
        /// thread.
        /// </summary>
        private void SetCaptionMiddle( string Caption ) {
            if( this.caption.InvokeRequired ) {
                SetCaptionMiddleCallback d = new SetCaptionMiddleCallback(this.SetCaptionMiddle);
                this.captionMiddle.Invoke(d, new object[] { Caption });
            } else {
                this.captionMiddle.Text = Caption;
            }
        }

        /// <summary>
        /// Gets or sets the middle caption for the template
        /// </summary>
        public String CaptionMiddle {

            get {
                return this.captionMiddle.Text;
            }

            set {
                this.SetCaptionMiddle(value);
            }

        }

        /// <summary>
        /// Will set the rigth caption for the template
        /// </summary>
        /// <param name="Caption">The right caption</param>
        private delegate void SetCaptionRightCallback( string Caption );
        /// <summary>
        /// Works like SetCaption, calling Invoke on captionRight to re-enter itself on the UI
        /// thread.
        /// </summary>
        private void SetCaptionRight( string Caption ) {
            if( this.caption.InvokeRequired ) {
                SetCaptionRightCallback d = new SetCaptionRightCallback(this.SetCaptionRight);
                this.captionRight.Invoke(d, new object[] { Caption });
            } else {
                this.captionRight.Text = Caption;
            }
        }

        /// <summary>
        /// Gets or sets the right caption for the template
        /// </summary>
        public String CaptionRight {

            get {
                return this.captionRight.Text;
            }

            set {
                this.SetCaptionRight(value);
            }

        }

        #endregion

        #endregion


        #region Class specific functions


        /// <summary>
        /// The designer created overloaded dispose method
        /// </summary>
        /// <param name="disposing">If we are already disposing, then true</param>
        protected override void Dispose( bool disposing ) {
            // InitializeComponent never assigns components, so without this null check Dispose
            // would throw.
            if( disposing && this.components != null ) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the visibility of the buttons in relation to the Buttons property
        /// and resizes the parent container to the visible buttons.
        /// </summary>
        /// <param name="Buttons">The DialogButtons</param>
        private void setButtonVisible( DialogButtons Buttons ) {


            // Example: with OK (1), OK is shown because 1&1 is 1, and Cancel is hidden because 1&2
            // is 0 and 1 is not OKCancel.
            this.actionOK.Visible = (Buttons & DialogButtons.OK) == DialogButtons.OK | Buttons == DialogButtons.OKCancel;
            this.actionCancel.Visible = (Buttons & DialogButtons.Cancel) == DialogButtons.Cancel | Buttons == DialogButtons.OKCancel;


            // The height is the sum of the visible button heights plus the panel's vertical
            // padding. With no padding set, OK alone gives 60, OKCancel gives 120 and a value with
            // neither flag gives 0.
            this.pnlControlButtons.Size =
                new System.Drawing.Size(this.pnlControlButtons.Width, (this.actionOK.Visible ? this.actionOK.Height : 0) +
                                                (this.actionCancel.Visible ? this.actionCancel.Height : 0) +
                                                this.pnlControlButtons.Padding.Top +
                                                this.pnlControlButtons.Padding.Bottom
                    );
        }
        #endregion

        #region Control Events


        private void pnlControl_Paint( object sender, PaintEventArgs e ) {

            // pnlControl redraws its inner shadow on each paint through the shared CoreLib
            // instance.
            this.CoreLib.DrawControlInnerShadow(e.Graphics, true, true, false, false);
        }

        /// <summary>
        /// Handles the OK-Action when clicked
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void actionOK_Click( object sender, System.EventArgs e ) {
            // DialogResult is set before Close so that a caller of ShowDialog receives OK.
            this.actionOK.Focus();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles the CANCEL-Action when clicked
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void actionCancel_Click( object sender, System.EventArgs e ) {
            // Same sequence as the OK handler, returning Cancel to a ShowDialog caller.
            this.actionCancel.Focus();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Windows-Desinger Code
        /// <summary>
        /// Panels marked protected internal, plus the content and user-button panels, let derived
        /// dialogs add their own controls without rebuilding the frame.
        /// </summary>
        protected internal System.Windows.Forms.Panel pnlControl;
        protected internal System.Windows.Forms.Panel pnlMain;
        protected internal System.Windows.Forms.Panel pnlHeader;
        protected internal System.Windows.Forms.Panel pnlCaption;
        protected internal System.Windows.Forms.Panel pnlControlButtons;
        protected System.Windows.Forms.Label caption;
        protected System.Windows.Forms.Panel pnlContent;
        protected ActionButton actionOK;
        protected ActionButton actionCancel;
        protected System.Windows.Forms.Panel pnlUserButtons;
        protected System.Windows.Forms.Label captionMiddle;
        protected System.Windows.Forms.Label captionRight;
        protected internal System.Windows.Forms.Panel pnlMiddleCaption;
        protected internal System.Windows.Forms.Panel pnlRightCaption;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Docking handles the last added control first. Adding pnlHeader last puts it at the top
        /// with height 50. pnlControl then takes 130 pixels on the right, and pnlMain fills the
        /// remaining 634 by 432. In the header, 764 minus two 250-pixel sides leaves 264 pixels for
        /// the middle caption. OK is added after Cancel, so OK docks first at the top (0,0) and
        /// Cancel sits below it at (0,60).
        /// </summary>
        private void InitializeComponent() {

            this.pnlControl = new System.Windows.Forms.Panel();

            this.pnlUserButtons = new System.Windows.Forms.Panel();
            this.pnlControlButtons = new System.Windows.Forms.Panel();
            this.actionCancel = new Pelretro.ScanTools.Controls.ActionButton();
            this.actionOK = new Pelretro.ScanTools.Controls.ActionButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlMiddleCaption = new System.Windows.Forms.Panel();
            this.captionMiddle = new System.Windows.Forms.Label();
            this.pnlRightCaption = new System.Windows.Forms.Panel();
            this.captionRight = new System.Windows.Forms.Label();
            this.pnlCaption = new System.Windows.Forms.Panel();
            this.caption = new System.Windows.Forms.Label();
            this.pnlControl.SuspendLayout();
            this.pnlControlButtons.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlMiddleCaption.SuspendLayout();
            this.pnlRightCaption.SuspendLayout();
            this.pnlCaption.SuspendLayout();
            this.SuspendLayout();

            this.pnlControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))),
                                                                      ((int)(((byte)(225)))));
            this.pnlControl.Controls.Add(this.pnlUserButtons);
            this.pnlControl.Controls.Add(this.pnlControlButtons);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlControl.Location = new System.Drawing.Point(634, 50);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Padding = new System.Windows.Forms.Padding(5);
            this.pnlControl.Size = new System.Drawing.Size(130, 432);
            this.pnlControl.TabIndex = 0;
            this.pnlControl.Paint += new System.Windows.Forms.PaintEventHandler(pnlControl_Paint);

            this.pnlUserButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))),
                                                                          ((int)(((byte)(225)))));
            this.pnlUserButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserButtons.Location = new System.Drawing.Point(5, 125);
            this.pnlUserButtons.Name = "pnlUserButtons";
            this.pnlUserButtons.Size = new System.Drawing.Size(120, 302);
            this.pnlUserButtons.TabIndex = 1;

            this.pnlControlButtons.Controls.Add(this.actionCancel);
            this.pnlControlButtons.Controls.Add(this.actionOK);
            this.pnlControlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlControlButtons.Location = new System.Drawing.Point(5, 5);
            this.pnlControlButtons.Name = "pnlControlButtons";
            this.pnlControlButtons.Size = new System.Drawing.Size(120, 120);
            this.pnlControlButtons.TabIndex = 0;

            this.actionCancel.ActionButtonBackColor = System.Drawing.Color.White;
            this.actionCancel.ActionButtonFeedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))),
                                                                                         ((int)(((byte)(164)))),
                                                                                         ((int)(((byte)(164)))));
            this.actionCancel.ActionButtonForeColor = System.Drawing.Color.Black;
            this.actionCancel.ActionButtonImage = null;
            this.actionCancel.AutoEllipseText = false;
            this.actionCancel.Checked = false;
            this.actionCancel.DefaultButton = false;
            this.actionCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.actionCancel.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionCancel.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular,
                                                             System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.actionCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.actionCancel.Location = new System.Drawing.Point(0, 60);
            this.actionCancel.MarginLR = 5;
            this.actionCancel.MarginTB = 5;
            this.actionCancel.Name = "actionCancel";
            this.actionCancel.Size = new System.Drawing.Size(120, 60);
            this.actionCancel.TabIndex = 1;
            this.actionCancel.Text = "Abbrechen";
            this.actionCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.actionCancel.Click += new System.EventHandler(this.actionCancel_Click);

            this.actionOK.ActionButtonBackColor = System.Drawing.Color.White;
            this.actionOK.ActionButtonFeedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))),
                                                                                     ((int)(((byte)(164)))),
                                                                                     ((int)(((byte)(164)))));
            this.actionOK.ActionButtonForeColor = System.Drawing.Color.Black;
            this.actionOK.ActionButtonImage = null;
            this.actionOK.AutoEllipseText = false;
            this.actionOK.Checked = false;
            this.actionOK.DefaultButton = true;
            this.actionOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.actionOK.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionOK.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.actionOK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.actionOK.Location = new System.Drawing.Point(0, 0);
            this.actionOK.MarginLR = 5;
            this.actionOK.MarginTB = 5;
            this.actionOK.Name = "actionOK";
            this.actionOK.Size = new System.Drawing.Size(120, 60);
            this.actionOK.TabIndex = 0;
            this.actionOK.Text = "OK";
            this.actionOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.actionOK.Click += new System.EventHandler(this.actionOK_Click);

            this.pnlMain.Controls.Add(this.pnlContent);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(634, 432);
            this.pnlMain.TabIndex = 1;

            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))),
                                                                      ((int)(((byte)(225)))));
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(634, 432);
            this.pnlContent.TabIndex = 1;

            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.pnlMiddleCaption);
            this.pnlHeader.Controls.Add(this.pnlRightCaption);
            this.pnlHeader.Controls.Add(this.pnlCaption);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(764, 50);
            this.pnlHeader.TabIndex = 0;

            this.pnlMiddleCaption.Controls.Add(this.captionMiddle);
            this.pnlMiddleCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddleCaption.Location = new System.Drawing.Point(250, 0);
            this.pnlMiddleCaption.Name = "pnlMiddleCaption";
            this.pnlMiddleCaption.Size = new System.Drawing.Size(264, 50);
            this.pnlMiddleCaption.TabIndex = 3;

            this.captionMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionMiddle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular,
                                                              System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.captionMiddle.Location = new System.Drawing.Point(0, 0);
            this.captionMiddle.Name = "captionMiddle";
            this.captionMiddle.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.captionMiddle.Size = new System.Drawing.Size(264, 50);
            this.captionMiddle.TabIndex = 1;
            this.captionMiddle.Text = "HeaderMiddle";
            this.captionMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.pnlRightCaption.Controls.Add(this.captionRight);
            this.pnlRightCaption.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightCaption.Location = new System.Drawing.Point(514, 0);
            this.pnlRightCaption.Name = "pnlRightCaption";
            this.pnlRightCaption.Size = new System.Drawing.Size(250, 50);
            this.pnlRightCaption.TabIndex = 2;

            this.captionRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionRight.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular,
                                                             System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.captionRight.Location = new System.Drawing.Point(0, 0);
            this.captionRight.Name = "captionRight";
            this.captionRight.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.captionRight.Size = new System.Drawing.Size(250, 50);
            this.captionRight.TabIndex = 1;
            this.captionRight.Text = "HeaderRight";
            this.captionRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.pnlCaption.Controls.Add(this.caption);
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(250, 50);
            this.pnlCaption.TabIndex = 1;

            this.caption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.caption.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular,
                                                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.caption.Location = new System.Drawing.Point(0, 0);
            this.caption.Name = "caption";
            this.caption.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.caption.Size = new System.Drawing.Size(250, 50);
            this.caption.TabIndex = 0;
            this.caption.Text = "DialogHeader";
            this.caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(764, 482);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlControl);
            this.Controls.Add(this.pnlHeader);
            this.Name = "Base";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dialog Template";
            this.pnlControl.ResumeLayout(false);
            this.pnlControlButtons.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlMiddleCaption.ResumeLayout(false);
            this.pnlRightCaption.ResumeLayout(false);
            this.pnlCaption.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
