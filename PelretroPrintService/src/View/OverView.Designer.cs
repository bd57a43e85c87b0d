namespace Pelretro.PrintService.View
{
    partial class OverView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pBottom2 = new System.Windows.Forms.Panel();
            this.bnClose = new System.Windows.Forms.Button();
            this.lSupport = new System.Windows.Forms.Label();
            this.lOver = new System.Windows.Forms.Label();
            this.pMainLeft = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lOverTextDetails = new System.Windows.Forms.Label();
            this.lOverText = new System.Windows.Forms.Label();
            this.pMainRight = new System.Windows.Forms.Panel();
            this.llInternetContent = new System.Windows.Forms.LinkLabel();
            this.llMailContent = new System.Windows.Forms.LinkLabel();
            this.lInternetCaption = new System.Windows.Forms.Label();
            this.lMailCaption = new System.Windows.Forms.Label();
            this.lSupportText = new System.Windows.Forms.Label();
            this.pAttention = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lAttentionText = new System.Windows.Forms.Label();
            this.llEula = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lAttention = new System.Windows.Forms.Label();
            this.pBackground = new System.Windows.Forms.Panel();
            this.pMainBackground.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.pBottom2.SuspendLayout();
            this.pMainLeft.SuspendLayout();
            this.pMainRight.SuspendLayout();
            this.pAttention.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMainBackground
            // 
            this.pMainBackground.AutoScroll = true;
            this.pMainBackground.BackColor = System.Drawing.Color.White;
            this.pMainBackground.Controls.Add(this.pBackground);
            this.pMainBackground.Padding = new System.Windows.Forms.Padding(0);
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
            this.pBottom2.TabIndex = 16;
            // 
            // bnClose
            // 
            this.bnClose.BackColor = System.Drawing.Color.Red;
            this.bnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.bnClose.FlatAppearance.BorderSize = 0;
            this.bnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // lSupport
            // 
            this.lSupport.AutoSize = true;
            this.lSupport.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSupport.Location = new System.Drawing.Point(6, 14);
            this.lSupport.Name = "lSupport";
            this.lSupport.Size = new System.Drawing.Size(57, 17);
            this.lSupport.TabIndex = 0;
            this.lSupport.Text = "Support";
            // 
            // lOver
            // 
            this.lOver.AutoSize = true;
            this.lOver.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lOver.Location = new System.Drawing.Point(11, 14);
            this.lOver.Name = "lOver";
            this.lOver.Size = new System.Drawing.Size(37, 17);
            this.lOver.TabIndex = 1;
            this.lOver.Text = "Über";
            // 
            // pMainLeft
            // 
            this.pMainLeft.BackColor = System.Drawing.Color.White;
            this.pMainLeft.Controls.Add(this.label1);
            this.pMainLeft.Controls.Add(this.lOverTextDetails);
            this.pMainLeft.Controls.Add(this.lOverText);
            this.pMainLeft.Controls.Add(this.lOver);
            this.pMainLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pMainLeft.Location = new System.Drawing.Point(2, 0);
            this.pMainLeft.Name = "pMainLeft";
            this.pMainLeft.Size = new System.Drawing.Size(256, 200);
            this.pMainLeft.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 45);
            this.label1.TabIndex = 9;
            this.label1.Text = "Example Software GmbH\r\nPostfach 0000\r\n00000 Musterstadt, Germany";
            // 
            // lOverTextDetails
            // 
            this.lOverTextDetails.AutoSize = true;
            this.lOverTextDetails.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lOverTextDetails.ForeColor = System.Drawing.Color.Gray;
            this.lOverTextDetails.Location = new System.Drawing.Point(11, 60);
            this.lOverTextDetails.Name = "lOverTextDetails";
            this.lOverTextDetails.Size = new System.Drawing.Size(72, 13);
            this.lOverTextDetails.TabIndex = 3;
            this.lOverTextDetails.Text = "Version 0.0.0";
            // 
            // lOverText
            // 
            this.lOverText.AutoSize = true;
            this.lOverText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lOverText.Location = new System.Drawing.Point(11, 45);
            this.lOverText.Name = "lOverText";
            this.lOverText.Size = new System.Drawing.Size(131, 15);
            this.lOverText.TabIndex = 2;
            this.lOverText.Text = "Pelretro PrintService";
            // 
            // pMainRight
            // 
            this.pMainRight.BackColor = System.Drawing.Color.White;
            this.pMainRight.Controls.Add(this.llInternetContent);
            this.pMainRight.Controls.Add(this.llMailContent);
            this.pMainRight.Controls.Add(this.lInternetCaption);
            this.pMainRight.Controls.Add(this.lMailCaption);
            this.pMainRight.Controls.Add(this.lSupportText);
            this.pMainRight.Controls.Add(this.lSupport);
            this.pMainRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMainRight.Location = new System.Drawing.Point(258, 0);
            this.pMainRight.Name = "pMainRight";
            this.pMainRight.Size = new System.Drawing.Size(252, 200);
            this.pMainRight.TabIndex = 3;
            this.pMainRight.Paint += new System.Windows.Forms.PaintEventHandler(this.pMainRight_Paint);
            // 
            // llInternetContent
            // 
            this.llInternetContent.AutoSize = true;
            this.llInternetContent.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llInternetContent.LinkColor = System.Drawing.Color.Red;
            this.llInternetContent.Location = new System.Drawing.Point(102, 155);
            this.llInternetContent.Name = "llInternetContent";
            this.llInternetContent.Size = new System.Drawing.Size(108, 13);
            this.llInternetContent.TabIndex = 8;
            this.llInternetContent.TabStop = true;
            this.llInternetContent.Text = "www.vendor.example";
            this.llInternetContent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llInternetContent_LinkClicked);
            // 
            // llMailContent
            // 
            this.llMailContent.AutoSize = true;
            this.llMailContent.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llMailContent.LinkColor = System.Drawing.Color.Red;
            this.llMailContent.Location = new System.Drawing.Point(102, 128);
            this.llMailContent.Name = "llMailContent";
            this.llMailContent.Size = new System.Drawing.Size(130, 13);
            this.llMailContent.TabIndex = 7;
            this.llMailContent.TabStop = true;
            this.llMailContent.Text = "support@vendor.example";
            this.llMailContent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llMailContent_LinkClicked);
            // 
            // lInternetCaption
            // 
            this.lInternetCaption.AutoSize = true;
            this.lInternetCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lInternetCaption.Location = new System.Drawing.Point(6, 153);
            this.lInternetCaption.Name = "lInternetCaption";
            this.lInternetCaption.Size = new System.Drawing.Size(51, 15);
            this.lInternetCaption.TabIndex = 5;
            this.lInternetCaption.Text = "Internet:";
            // 
            // lMailCaption
            // 
            this.lMailCaption.AutoSize = true;
            this.lMailCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMailCaption.Location = new System.Drawing.Point(6, 126);
            this.lMailCaption.Name = "lMailCaption";
            this.lMailCaption.Size = new System.Drawing.Size(44, 15);
            this.lMailCaption.TabIndex = 4;
            this.lMailCaption.Text = "E-Mail:";
            // 
            // lSupportText
            // 
            this.lSupportText.AutoSize = true;
            this.lSupportText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSupportText.Location = new System.Drawing.Point(6, 45);
            this.lSupportText.Name = "lSupportText";
            this.lSupportText.Size = new System.Drawing.Size(195, 30);
            this.lSupportText.TabIndex = 1;
            this.lSupportText.Text = "Sie haben ein technisches Problem?\r\nWir helfen gerne weiter.";
            // 
            // pAttention
            // 
            this.pAttention.AutoScroll = true;
            this.pAttention.Controls.Add(this.panel2);
            this.pAttention.Controls.Add(this.panel1);
            this.pAttention.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pAttention.Location = new System.Drawing.Point(2, 200);
            this.pAttention.Name = "pAttention";
            this.pAttention.Size = new System.Drawing.Size(508, 115);
            this.pAttention.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.llEula);
            this.panel2.Controls.Add(this.lAttentionText);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(508, 97);
            this.panel2.TabIndex = 3;
            // 
            // lAttentionText
            // 
            this.lAttentionText.BackColor = System.Drawing.Color.White;
            this.lAttentionText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lAttentionText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAttentionText.Location = new System.Drawing.Point(0, 0);
            this.lAttentionText.Name = "lAttentionText";
            this.lAttentionText.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.lAttentionText.Size = new System.Drawing.Size(508, 76);
            this.lAttentionText.TabIndex = 3;
            this.lAttentionText.Text = "Dieses Programm ist weltweit urheberrechtlich geschützt. Unbefugte Ver...";
            // 
            // llEula
            // 
            this.llEula.Dock = System.Windows.Forms.DockStyle.Top;
            this.llEula.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llEula.Name = "llEula";
            this.llEula.Size = new System.Drawing.Size(508, 20);
            this.llEula.TabIndex = 4;
            this.llEula.TabStop = true;
            this.llEula.Text = "EULA";
            this.llEula.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llEula_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lAttention);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(508, 18);
            this.panel1.TabIndex = 4;
            // 
            // lAttention
            // 
            this.lAttention.AutoSize = true;
            this.lAttention.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAttention.Location = new System.Drawing.Point(11, 3);
            this.lAttention.Name = "lAttention";
            this.lAttention.Size = new System.Drawing.Size(52, 13);
            this.lAttention.TabIndex = 2;
            this.lAttention.Text = "Achtung";
            // 
            // pBackground
            // 
            this.pBackground.Controls.Add(this.pMainRight);
            this.pBackground.Controls.Add(this.pMainLeft);
            this.pBackground.Controls.Add(this.pAttention);
            this.pBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBackground.Location = new System.Drawing.Point(0, 0);
            this.pBackground.Name = "pBackground";
            this.pBackground.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pBackground.Size = new System.Drawing.Size(512, 315);
            this.pBackground.TabIndex = 14;
            // 
            // OverView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.Name = "OverView";
            this.Text = "PrintService";
            this.pMainBackground.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            this.pBottom2.ResumeLayout(false);
            this.pMainLeft.ResumeLayout(false);
            this.pMainLeft.PerformLayout();
            this.pMainRight.ResumeLayout(false);
            this.pMainRight.PerformLayout();
            this.pAttention.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pBottom2;
        private System.Windows.Forms.Button bnClose;
        private System.Windows.Forms.Panel pMainRight;
        private System.Windows.Forms.Label lSupportText;
        private System.Windows.Forms.Label lSupport;
        private System.Windows.Forms.Panel pMainLeft;
        private System.Windows.Forms.Label lOver;
        private System.Windows.Forms.LinkLabel llInternetContent;
        private System.Windows.Forms.LinkLabel llMailContent;
        private System.Windows.Forms.Label lInternetCaption;
        private System.Windows.Forms.Label lMailCaption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lOverTextDetails;
        private System.Windows.Forms.Label lOverText;
        private System.Windows.Forms.Panel pAttention;
        private System.Windows.Forms.Label lAttentionText;
        private System.Windows.Forms.LinkLabel llEula;
        private System.Windows.Forms.Label lAttention;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pBackground;
    }
}
