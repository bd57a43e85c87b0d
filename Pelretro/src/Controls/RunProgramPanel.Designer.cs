namespace Pelretro.Controls
{
    partial class RunProgramPanel
    {
        private void InitializeComponent()
        {
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lPathMessage = new System.Windows.Forms.Label();
            this.pAdditionalInformation = new System.Windows.Forms.Panel();
            this.pscPath = new Pelretro.Controls.PathSelectionControl();
            this.pnlInfo.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlInfo.Controls.Add(this.pnlMain);
            this.pnlInfo.Controls.Add(this.pAdditionalInformation);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(3);
            this.pnlInfo.Size = new System.Drawing.Size(472, 373);
            this.pnlInfo.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMain.Location = new System.Drawing.Point(3, 108);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(466, 262);
            this.pnlMain.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pscPath);
            this.panel1.Controls.Add(this.lPathMessage);
            this.panel1.Location = new System.Drawing.Point(3, 6);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panel1.Size = new System.Drawing.Size(460, 87);
            this.panel1.TabIndex = 2;
            // 
            // lPathMessage
            // 
            this.lPathMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lPathMessage.Location = new System.Drawing.Point(0, 0);
            this.lPathMessage.Name = "lPathMessage";
            this.lPathMessage.Size = new System.Drawing.Size(460, 48);
            this.lPathMessage.TabIndex = 3;
            this.lPathMessage.Text = "Bitte geben Sie den Pfad zu dem ausführbaren Programm an:";
            // 
            // pAdditionalInformation
            // 
            this.pAdditionalInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pAdditionalInformation.Location = new System.Drawing.Point(3, 3);
            this.pAdditionalInformation.Name = "pAdditionalInformation";
            this.pAdditionalInformation.Size = new System.Drawing.Size(466, 105);
            this.pAdditionalInformation.TabIndex = 1;
            // 
            // pscPath
            // 
            this.pscPath.Location = new System.Drawing.Point(4, 54);
            this.pscPath.Name = "pscPath";
            this.pscPath.Path = "";
            this.pscPath.Size = new System.Drawing.Size(453, 30);
            this.pscPath.TabIndex = 4;
            this.pscPath.ValidateInput = true;
            this.pscPath.FileDialogButtonClicked += new System.EventHandler(this.pscPath_FileDialogButtonClicked);
            // 
            // RunProgramPanel
            // 
            this.Controls.Add(this.pnlInfo);
            this.Name = "RunProgramPanel";
            this.Size = new System.Drawing.Size(472, 373);
            this.pnlInfo.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lPathMessage;
        protected System.Windows.Forms.Panel pAdditionalInformation;
        private Pelretro.Controls.PathSelectionControl pscPath;
    }
}
