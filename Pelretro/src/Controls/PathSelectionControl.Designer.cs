namespace Pelretro.Controls
{
    partial class PathSelectionControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbPath = new Pelretro.Controls.TextBoxWithVerticalCenter();
            this.bnOpenFileDialog = new Pelretro.Controls.MButton();
            this.SuspendLayout();
            // 
            // tbPath
            // 
            this.tbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPath.BackColor = System.Drawing.SystemColors.Window;
            this.tbPath.Location = new System.Drawing.Point(0, 0);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(241, 30);
            this.tbPath.TabIndex = 5;
            this.tbPath.TextChanged += new System.EventHandler(this.tbPath_TextChanged);
            // 
            // bnOpenFileDialog
            // 
            this.bnOpenFileDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bnOpenFileDialog.BackColor = System.Drawing.Color.White;
            this.bnOpenFileDialog.BorderWidth = 1;
            this.bnOpenFileDialog.Default = false;
            this.bnOpenFileDialog.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnOpenFileDialog.Location = new System.Drawing.Point(240, 0);
            this.bnOpenFileDialog.Margin = new System.Windows.Forms.Padding(0);
            this.bnOpenFileDialog.Name = "bnOpenFileDialog";
            this.bnOpenFileDialog.Size = new System.Drawing.Size(30, 30);
            this.bnOpenFileDialog.TabIndex = 4;
            this.bnOpenFileDialog.Text = "...";
            this.bnOpenFileDialog.UseVisualStyleBackColor = false;
            this.bnOpenFileDialog.Click += new System.EventHandler(this.bnOpenFileDialog_Click);
            // 
            // PathSelectionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbPath);
            this.Controls.Add(this.bnOpenFileDialog);
            this.Name = "PathSelectionControl";
            this.Size = new System.Drawing.Size(271, 30);
            this.ResumeLayout(false);
        }

        private Pelretro.Controls.MButton bnOpenFileDialog;
        private Pelretro.Controls.TextBoxWithVerticalCenter tbPath;
    }
}
