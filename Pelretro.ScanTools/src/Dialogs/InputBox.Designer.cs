namespace Pelretro.ScanTools.Dialogs {
    partial class InputBox {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gridViewControlMain = new Pelretro.ScanTools.Controls.GridViewControl();
            this.pnlControl.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlCaption.SuspendLayout();
            this.pnlControlButtons.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlMiddleCaption.SuspendLayout();
            this.pnlRightCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.Location = new System.Drawing.Point(254, 50);
            this.pnlControl.Size = new System.Drawing.Size(130, 131);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(254, 131);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.TabStop = true;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(384, 50);
            // 
            // pnlCaption
            // 
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCaption.Size = new System.Drawing.Size(384, 50);
            this.pnlCaption.VisibleChanged += new System.EventHandler(this.captionPanels_VisibleChanged);
            // 
            // pnlControlButtons
            // 
            this.pnlControlButtons.Size = new System.Drawing.Size(120, 60);
            this.pnlControlButtons.TabIndex = 5;
            // 
            // caption
            // 
            this.caption.Size = new System.Drawing.Size(384, 50);
            this.caption.Click += new System.EventHandler(this.caption_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.gridViewControlMain);
            this.pnlContent.Size = new System.Drawing.Size(254, 131);
            this.pnlContent.TabIndex = 0;
            // 
            // actionOK
            // 
            this.actionOK.TabIndex = 5;
            this.actionOK.TabStop = false;
            // 
            // pnlUserButtons
            // 
            this.pnlUserButtons.Location = new System.Drawing.Point(5, 65);
            this.pnlUserButtons.Size = new System.Drawing.Size(120, 61);
            this.pnlUserButtons.TabIndex = 5;
            // 
            // captionMiddle
            // 
            this.captionMiddle.Size = new System.Drawing.Size(0, 50);
            this.captionMiddle.Text = "";
            // 
            // captionRight
            // 
            this.captionRight.Size = new System.Drawing.Size(0, 50);
            this.captionRight.Text = "";
            // 
            // pnlMiddleCaption
            // 
            this.pnlMiddleCaption.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMiddleCaption.Location = new System.Drawing.Point(384, 0);
            this.pnlMiddleCaption.Size = new System.Drawing.Size(0, 50);
            this.pnlMiddleCaption.Visible = false;
            this.pnlMiddleCaption.VisibleChanged += new System.EventHandler(this.captionPanels_VisibleChanged);
            // 
            // pnlRightCaption
            // 
            this.pnlRightCaption.Location = new System.Drawing.Point(384, 0);
            this.pnlRightCaption.Size = new System.Drawing.Size(0, 50);
            this.pnlRightCaption.Visible = false;
            this.pnlRightCaption.VisibleChanged += new System.EventHandler(this.captionPanels_VisibleChanged);
            // 
            // gridViewControlMain
            // 
            this.gridViewControlMain.ApplicationName = "";
            this.gridViewControlMain.ColumnHeadersVisible = true;
            this.gridViewControlMain.ConfigName = "ALL";
            this.gridViewControlMain.DataSet = null;
            this.gridViewControlMain.DefaultsIni = null;
            this.gridViewControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewControlMain.GroupColumn = "";
            this.gridViewControlMain.InvisibleFields = "";
            this.gridViewControlMain.Location = new System.Drawing.Point(0, 0);
            this.gridViewControlMain.MaxSize = new System.Drawing.Size(1000, 800);
            this.gridViewControlMain.MinSize = new System.Drawing.Size(400, 220);
            this.gridViewControlMain.Mode = Pelretro.ScanTools.Controls.GridViewControl.GridViewMode.INFO;
            this.gridViewControlMain.Name = "gridViewControlMain";
            this.gridViewControlMain.ParentFormSizeExclusiveGrid = new System.Drawing.Size(0, 0);
            this.gridViewControlMain.SearchOrder = null;
            this.gridViewControlMain.SettingsFolder = "";
            this.gridViewControlMain.Size = new System.Drawing.Size(254, 131);
            this.gridViewControlMain.SortField = "";
            this.gridViewControlMain.TabIndex = 0;
            this.gridViewControlMain.TabStop = false;
            this.gridViewControlMain.ModeChanged += new System.EventHandler<System.EventArgs>(this.gridViewControlMain_ModeChanged);
            // 
            // InputBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Buttons = Base.DialogButtons.OK;
            this.CaptionMiddle = "";
            this.CaptionRight = "";
            this.ClientSize = new System.Drawing.Size(384, 181);
            this.KeyPreview = true;
            this.Name = "InputBox";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InputBox_FormClosed);
            this.Shown += new System.EventHandler(this.InputBox_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputBox_KeyPress);
            this.pnlControl.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlCaption.ResumeLayout(false);
            this.pnlControlButtons.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlMiddleCaption.ResumeLayout(false);
            this.pnlRightCaption.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Pelretro.ScanTools.Controls.GridViewControl gridViewControlMain;
    }
}
