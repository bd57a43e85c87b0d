namespace Pelretro.Controls
{
    partial class LicenceInfoPanel
    {
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblLicence = new System.Windows.Forms.LinkLabel();
            this.lblproduct = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblLicence);
            this.panel1.Controls.Add(this.lblproduct);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(494, 68);
            this.panel1.TabIndex = 4;
            // 
            // lblLicence
            // 
            this.lblLicence.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(41)))));
            this.lblLicence.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicence.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(41)))));
            this.lblLicence.Location = new System.Drawing.Point(0, 41);
            this.lblLicence.Margin = new System.Windows.Forms.Padding(0);
            this.lblLicence.Name = "lblLicence";
            this.lblLicence.Size = new System.Drawing.Size(186, 20);
            this.lblLicence.TabIndex = 2;
            this.lblLicence.TabStop = true;
            this.lblLicence.Text = "Show licence";
            // 
            // lblproduct
            // 
            this.lblproduct.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblproduct.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblproduct.Location = new System.Drawing.Point(0, 0);
            this.lblproduct.Margin = new System.Windows.Forms.Padding(0);
            this.lblproduct.Name = "lblproduct";
            this.lblproduct.Size = new System.Drawing.Size(494, 41);
            this.lblproduct.TabIndex = 1;
            this.lblproduct.Text = "ScanTools 9.X.X";
            this.lblproduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LicenceInfoPanel
            // 
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LicenceInfoPanel";
            this.Size = new System.Drawing.Size(494, 68);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel lblLicence;
        private System.Windows.Forms.Label lblproduct;
    }
}
