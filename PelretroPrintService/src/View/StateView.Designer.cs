namespace Pelretro.PrintService.View
{
    partial class StateView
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
            this.pBottom2 = new System.Windows.Forms.Panel();
            this.bnClose = new System.Windows.Forms.Button();
            this.pState = new System.Windows.Forms.Panel();
            this.lActiveProfileContent = new System.Windows.Forms.Label();
            this.lActiveProfile = new System.Windows.Forms.Label();
            this.lStateText = new System.Windows.Forms.Label();
            this.lStateCaption = new System.Windows.Forms.Label();
            this.rtbLogError = new System.Windows.Forms.RichTextBox();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tpErrors = new System.Windows.Forms.TabPage();
            this.tpAll = new System.Windows.Forms.TabPage();
            this.rtbLogAll = new System.Windows.Forms.RichTextBox();
            this.pTbcBackground = new System.Windows.Forms.Panel();
            this.pMainBackground.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.pBottom2.SuspendLayout();
            this.pState.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tpErrors.SuspendLayout();
            this.tpAll.SuspendLayout();
            this.pTbcBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMainBackground
            // 
            this.pMainBackground.Controls.Add(this.pTbcBackground);
            this.pMainBackground.Controls.Add(this.pState);
            // 
            // pBottom
            // 
            this.pBottom.Controls.Add(this.pBottom2);
            // 
            // pBottom2
            // 
            this.pBottom2.CausesValidation = false;
            this.pBottom2.Controls.Add(this.bnClose);
            this.pBottom2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottom2.Location = new System.Drawing.Point(0, 0);
            this.pBottom2.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.pBottom2.Name = "pBottom2";
            this.pBottom2.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.pBottom2.Size = new System.Drawing.Size(512, 45);
            this.pBottom2.TabIndex = 17;
            // 
            // bnClose
            // 
            this.bnClose.BackColor = System.Drawing.Color.Red;
            this.bnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.bnClose.FlatAppearance.BorderSize = 0;
            this.bnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.bnClose.ForeColor = System.Drawing.Color.White;
            this.bnClose.Location = new System.Drawing.Point(387, 5);
            this.bnClose.Margin = new System.Windows.Forms.Padding(0);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(120, 35);
            this.bnClose.TabIndex = 7;
            this.bnClose.TabStop = false;
            this.bnClose.Text = "Schließen";
            this.bnClose.UseVisualStyleBackColor = true;
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            // 
            // pState
            // 
            this.pState.Controls.Add(this.lActiveProfileContent);
            this.pState.Controls.Add(this.lActiveProfile);
            this.pState.Controls.Add(this.lStateText);
            this.pState.Controls.Add(this.lStateCaption);
            this.pState.Dock = System.Windows.Forms.DockStyle.Top;
            this.pState.Location = new System.Drawing.Point(1, 1);
            this.pState.Name = "pState";
            this.pState.Size = new System.Drawing.Size(510, 63);
            this.pState.TabIndex = 1;
            // 
            // lActiveProfileContent
            // 
            this.lActiveProfileContent.AutoSize = true;
            this.lActiveProfileContent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lActiveProfileContent.Location = new System.Drawing.Point(110, 13);
            this.lActiveProfileContent.Name = "lActiveProfileContent";
            this.lActiveProfileContent.Size = new System.Drawing.Size(35, 15);
            this.lActiveProfileContent.TabIndex = 3;
            this.lActiveProfileContent.Text = "Lokal";
            // 
            // lActiveProfile
            // 
            this.lActiveProfile.AutoSize = true;
            this.lActiveProfile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lActiveProfile.Location = new System.Drawing.Point(7, 13);
            this.lActiveProfile.Name = "lActiveProfile";
            this.lActiveProfile.Size = new System.Drawing.Size(85, 15);
            this.lActiveProfile.TabIndex = 2;
            this.lActiveProfile.Text = "Aktives Profil:";
            // 
            // lStateText
            // 
            this.lStateText.AutoSize = true;
            this.lStateText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lStateText.Location = new System.Drawing.Point(110, 39);
            this.lStateText.Name = "lStateText";
            this.lStateText.Size = new System.Drawing.Size(53, 15);
            this.lStateText.TabIndex = 1;
            this.lStateText.Text = "Getrennt";
            // 
            // lStateCaption
            // 
            this.lStateCaption.AutoSize = true;
            this.lStateCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lStateCaption.Location = new System.Drawing.Point(7, 38);
            this.lStateCaption.Name = "lStateCaption";
            this.lStateCaption.Size = new System.Drawing.Size(45, 15);
            this.lStateCaption.TabIndex = 0;
            this.lStateCaption.Text = "Status:";
            // 
            // rtbLogError
            // 
            this.rtbLogError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbLogError.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.rtbLogError.Location = new System.Drawing.Point(3, 3);
            this.rtbLogError.Name = "rtbLogError";
            this.rtbLogError.Size = new System.Drawing.Size(496, 218);
            this.rtbLogError.TabIndex = 2;
            this.rtbLogError.Text = "Es liegen keine Fehler vor.";
            this.rtbLogError.WordWrap = false;
            // 
            // tbcMain
            // 
            this.tbcMain.Controls.Add(this.tpErrors);
            this.tbcMain.Controls.Add(this.tpAll);
            this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMain.Location = new System.Drawing.Point(0, 0);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(510, 250);
            this.tbcMain.TabIndex = 3;
            // 
            // tpErrors
            // 
            this.tpErrors.Controls.Add(this.rtbLogError);
            this.tpErrors.Location = new System.Drawing.Point(4, 22);
            this.tpErrors.Name = "tpErrors";
            this.tpErrors.Padding = new System.Windows.Forms.Padding(3);
            this.tpErrors.Size = new System.Drawing.Size(502, 224);
            this.tpErrors.TabIndex = 0;
            this.tpErrors.Text = "Fehler";
            this.tpErrors.UseVisualStyleBackColor = true;
            // 
            // tpAll
            // 
            this.tpAll.Controls.Add(this.rtbLogAll);
            this.tpAll.Location = new System.Drawing.Point(4, 22);
            this.tpAll.Name = "tpAll";
            this.tpAll.Padding = new System.Windows.Forms.Padding(3);
            this.tpAll.Size = new System.Drawing.Size(502, 224);
            this.tpAll.TabIndex = 1;
            this.tpAll.Text = "Alle";
            this.tpAll.UseVisualStyleBackColor = true;
            // 
            // rtbLogAll
            // 
            this.rtbLogAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbLogAll.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.rtbLogAll.Location = new System.Drawing.Point(3, 3);
            this.rtbLogAll.Name = "rtbLogAll";
            this.rtbLogAll.Size = new System.Drawing.Size(496, 218);
            this.rtbLogAll.TabIndex = 3;
            this.rtbLogAll.Text = "Es liegen kein Daten vor.";
            this.rtbLogAll.WordWrap = false;
            // 
            // pTbcBackground
            // 
            this.pTbcBackground.Controls.Add(this.tbcMain);
            this.pTbcBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTbcBackground.Location = new System.Drawing.Point(1, 64);
            this.pTbcBackground.Name = "pTbcBackground";
            this.pTbcBackground.Size = new System.Drawing.Size(510, 250);
            this.pTbcBackground.TabIndex = 2;
            // 
            // StateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.Name = "StateView";
            this.Text = "PrintService";
            this.pMainBackground.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            this.pBottom2.ResumeLayout(false);
            this.pState.ResumeLayout(false);
            this.pState.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tpErrors.ResumeLayout(false);
            this.tpAll.ResumeLayout(false);
            this.pTbcBackground.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pBottom2;
        private System.Windows.Forms.Button bnClose;
        private System.Windows.Forms.Panel pState;
        private System.Windows.Forms.Label lActiveProfileContent;
        private System.Windows.Forms.Label lActiveProfile;
        private System.Windows.Forms.Label lStateText;
        private System.Windows.Forms.Label lStateCaption;
        private System.Windows.Forms.RichTextBox rtbLogError;
        private System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tpErrors;
        private System.Windows.Forms.TabPage tpAll;
        private System.Windows.Forms.RichTextBox rtbLogAll;
        private System.Windows.Forms.Panel pTbcBackground;
    }
}
