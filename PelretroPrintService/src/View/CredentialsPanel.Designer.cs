namespace Pelretro.PrintService.View
{
    partial class CredentialsPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsPanel));
            this.pMainRight = new System.Windows.Forms.Panel();
            this.pInputContainer = new System.Windows.Forms.Panel();
            this.pUserNamePassword = new System.Windows.Forms.Panel();
            this.pSaveLoginData = new System.Windows.Forms.Panel();
            this.cbSaveLoginData = new System.Windows.Forms.CheckBox();
            this.pPassword = new System.Windows.Forms.Panel();
            this.pPasswordBorder = new System.Windows.Forms.Panel();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lPassword = new System.Windows.Forms.Label();
            this.pUsername = new System.Windows.Forms.Panel();
            this.pUsernameBorder = new System.Windows.Forms.Panel();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.lUsername = new System.Windows.Forms.Label();
            this.pServerData = new System.Windows.Forms.Panel();
            this.pAnonymAccess = new System.Windows.Forms.Panel();
            this.cbAnonymAccess = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pPortBorder = new System.Windows.Forms.Panel();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.lPort = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pHostBorder = new System.Windows.Forms.Panel();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.lHost = new System.Windows.Forms.Label();
            this.pProfilename = new System.Windows.Forms.Panel();
            this.pProfilenameBorder = new System.Windows.Forms.Panel();
            this.tbProfilename = new System.Windows.Forms.TextBox();
            this.lProfilenameHeader = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pMainRight.SuspendLayout();
            this.pInputContainer.SuspendLayout();
            this.pUserNamePassword.SuspendLayout();
            this.pSaveLoginData.SuspendLayout();
            this.pPassword.SuspendLayout();
            this.pUsername.SuspendLayout();
            this.pServerData.SuspendLayout();
            this.pAnonymAccess.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pProfilename.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pMainRight
            // 
            this.pMainRight.CausesValidation = false;
            this.pMainRight.Controls.Add(this.pInputContainer);
            this.pMainRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMainRight.Location = new System.Drawing.Point(0, 0);
            this.pMainRight.Margin = new System.Windows.Forms.Padding(0);
            this.pMainRight.Name = "pMainRight";
            this.pMainRight.Padding = new System.Windows.Forms.Padding(10);
            this.pMainRight.Size = new System.Drawing.Size(268, 281);
            this.pMainRight.TabIndex = 16;
            // 
            // pInputContainer
            // 
            this.pInputContainer.Controls.Add(this.pUserNamePassword);
            this.pInputContainer.Controls.Add(this.pServerData);
            this.pInputContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pInputContainer.Location = new System.Drawing.Point(10, 10);
            this.pInputContainer.Name = "pInputContainer";
            this.pInputContainer.Size = new System.Drawing.Size(248, 261);
            this.pInputContainer.TabIndex = 0;
            // 
            // pUserNamePassword
            // 
            this.pUserNamePassword.Controls.Add(this.pSaveLoginData);
            this.pUserNamePassword.Controls.Add(this.pPassword);
            this.pUserNamePassword.Controls.Add(this.pUsername);
            this.pUserNamePassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.pUserNamePassword.Location = new System.Drawing.Point(0, 130);
            this.pUserNamePassword.Name = "pUserNamePassword";
            this.pUserNamePassword.Size = new System.Drawing.Size(248, 131);
            this.pUserNamePassword.TabIndex = 5;
            // 
            // pSaveLoginData
            // 
            this.pSaveLoginData.Controls.Add(this.cbSaveLoginData);
            this.pSaveLoginData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pSaveLoginData.Location = new System.Drawing.Point(0, 78);
            this.pSaveLoginData.Name = "pSaveLoginData";
            this.pSaveLoginData.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.pSaveLoginData.Size = new System.Drawing.Size(248, 49);
            this.pSaveLoginData.TabIndex = 4;
            // 
            // cbSaveLoginData
            // 
            this.cbSaveLoginData.AutoSize = true;
            this.cbSaveLoginData.Checked = true;
            this.cbSaveLoginData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSaveLoginData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSaveLoginData.Enabled = false;
            this.cbSaveLoginData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSaveLoginData.Location = new System.Drawing.Point(5, 0);
            this.cbSaveLoginData.Name = "cbSaveLoginData";
            this.cbSaveLoginData.Size = new System.Drawing.Size(243, 49);
            this.cbSaveLoginData.TabIndex = 7;
            this.cbSaveLoginData.TabStop = false;
            this.cbSaveLoginData.Text = "Anmeldedaten speichern";
            this.cbSaveLoginData.UseVisualStyleBackColor = true;
            // 
            // pPassword
            // 
            this.pPassword.Controls.Add(this.pPasswordBorder);
            this.pPassword.Controls.Add(this.tbPassword);
            this.pPassword.Controls.Add(this.lPassword);
            this.pPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPassword.Location = new System.Drawing.Point(0, 39);
            this.pPassword.Name = "pPassword";
            this.pPassword.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pPassword.Size = new System.Drawing.Size(248, 39);
            this.pPassword.TabIndex = 3;
            // 
            // pPasswordBorder
            // 
            this.pPasswordBorder.BackColor = System.Drawing.Color.Gray;
            this.pPasswordBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pPasswordBorder.Location = new System.Drawing.Point(5, 38);
            this.pPasswordBorder.Name = "pPasswordBorder";
            this.pPasswordBorder.Size = new System.Drawing.Size(238, 1);
            this.pPasswordBorder.TabIndex = 2;
            // 
            // tbPassword
            // 
            this.tbPassword.BackColor = System.Drawing.SystemColors.Control;
            this.tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPassword.Enabled = false;
            this.tbPassword.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword.Location = new System.Drawing.Point(5, 20);
            this.tbPassword.Margin = new System.Windows.Forms.Padding(5, 5, 5, 3);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(220, 16);
            this.tbPassword.TabIndex = 5;
            this.tbPassword.Enter += new System.EventHandler(this.tbPassword_Enter);
            this.tbPassword.Leave += new System.EventHandler(this.tbPassword_Leave);
            // 
            // lPassword
            // 
            this.lPassword.AutoSize = true;
            this.lPassword.Enabled = false;
            this.lPassword.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPassword.Location = new System.Drawing.Point(3, 0);
            this.lPassword.Margin = new System.Windows.Forms.Padding(0);
            this.lPassword.Name = "lPassword";
            this.lPassword.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lPassword.Size = new System.Drawing.Size(43, 22);
            this.lPassword.TabIndex = 0;
            this.lPassword.Text = "Password";
            this.lPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pUsername
            // 
            this.pUsername.Controls.Add(this.pUsernameBorder);
            this.pUsername.Controls.Add(this.tbUsername);
            this.pUsername.Controls.Add(this.lUsername);
            this.pUsername.Dock = System.Windows.Forms.DockStyle.Top;
            this.pUsername.Location = new System.Drawing.Point(0, 0);
            this.pUsername.Name = "pUsername";
            this.pUsername.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pUsername.Size = new System.Drawing.Size(248, 39);
            this.pUsername.TabIndex = 2;
            // 
            // pUsernameBorder
            // 
            this.pUsernameBorder.BackColor = System.Drawing.Color.Gray;
            this.pUsernameBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pUsernameBorder.Location = new System.Drawing.Point(5, 38);
            this.pUsernameBorder.Name = "pUsernameBorder";
            this.pUsernameBorder.Size = new System.Drawing.Size(238, 1);
            this.pUsernameBorder.TabIndex = 2;
            // 
            // tbUsername
            // 
            this.tbUsername.BackColor = System.Drawing.SystemColors.Control;
            this.tbUsername.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbUsername.Enabled = false;
            this.tbUsername.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUsername.Location = new System.Drawing.Point(5, 20);
            this.tbUsername.Margin = new System.Windows.Forms.Padding(5, 5, 5, 3);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(220, 16);
            this.tbUsername.TabIndex = 4;
            this.tbUsername.Enter += new System.EventHandler(this.tbUsername_Enter);
            this.tbUsername.Leave += new System.EventHandler(this.tbUsername_Leave);
            this.tbUsername.Validating += new System.ComponentModel.CancelEventHandler(this.tbUsername_Validating);
            // 
            // lUsername
            // 
            this.lUsername.AutoSize = true;
            this.lUsername.Enabled = false;
            this.lUsername.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lUsername.Location = new System.Drawing.Point(3, 0);
            this.lUsername.Margin = new System.Windows.Forms.Padding(0);
            this.lUsername.Name = "lUsername";
            this.lUsername.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lUsername.Size = new System.Drawing.Size(46, 22);
            this.lUsername.TabIndex = 0;
            this.lUsername.Text = "Username";
            this.lUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pServerData
            // 
            this.pServerData.Controls.Add(this.pAnonymAccess);
            this.pServerData.Controls.Add(this.panel2);
            this.pServerData.Controls.Add(this.pProfilename);
            this.pServerData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pServerData.Location = new System.Drawing.Point(0, 0);
            this.pServerData.Name = "pServerData";
            this.pServerData.Size = new System.Drawing.Size(248, 130);
            this.pServerData.TabIndex = 6;
            // 
            // pAnonymAccess
            // 
            this.pAnonymAccess.Controls.Add(this.cbAnonymAccess);
            this.pAnonymAccess.Dock = System.Windows.Forms.DockStyle.Top;
            this.pAnonymAccess.Location = new System.Drawing.Point(0, 78);
            this.pAnonymAccess.Name = "pAnonymAccess";
            this.pAnonymAccess.Size = new System.Drawing.Size(248, 52);
            this.pAnonymAccess.TabIndex = 3;
            // 
            // cbAnonymAccess
            // 
            this.cbAnonymAccess.AutoSize = true;
            this.cbAnonymAccess.Checked = true;
            this.cbAnonymAccess.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAnonymAccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAnonymAccess.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnonymAccess.Location = new System.Drawing.Point(0, 0);
            this.cbAnonymAccess.Name = "cbAnonymAccess";
            this.cbAnonymAccess.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.cbAnonymAccess.Size = new System.Drawing.Size(248, 52);
            this.cbAnonymAccess.TabIndex = 4;
            this.cbAnonymAccess.TabStop = false;
            this.cbAnonymAccess.Text = "anonym anmelden";
            this.cbAnonymAccess.UseVisualStyleBackColor = true;
            this.cbAnonymAccess.CheckedChanged += new System.EventHandler(this.cbAnonymAccess_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(248, 39);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pPortBorder);
            this.panel3.Controls.Add(this.tbPort);
            this.panel3.Controls.Add(this.lPort);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(170, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panel3.Size = new System.Drawing.Size(78, 39);
            this.panel3.TabIndex = 4;
            // 
            // pPortBorder
            // 
            this.pPortBorder.BackColor = System.Drawing.Color.Gray;
            this.pPortBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pPortBorder.Location = new System.Drawing.Point(5, 38);
            this.pPortBorder.Name = "pPortBorder";
            this.pPortBorder.Size = new System.Drawing.Size(68, 1);
            this.pPortBorder.TabIndex = 2;
            // 
            // tbPort
            // 
            this.tbPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPort.BackColor = System.Drawing.SystemColors.Control;
            this.tbPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPort.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPort.Location = new System.Drawing.Point(6, 19);
            this.tbPort.Margin = new System.Windows.Forms.Padding(5, 5, 5, 3);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(61, 16);
            this.tbPort.TabIndex = 3;
            this.tbPort.Enter += new System.EventHandler(this.tbPort_Enter);
            this.tbPort.Leave += new System.EventHandler(this.tbPort_Leave);
            this.tbPort.Validating += new System.ComponentModel.CancelEventHandler(this.tbPort_Validating);
            // 
            // lPort
            // 
            this.lPort.AutoSize = true;
            this.lPort.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPort.Location = new System.Drawing.Point(3, 0);
            this.lPort.Margin = new System.Windows.Forms.Padding(0);
            this.lPort.Name = "lPort";
            this.lPort.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lPort.Size = new System.Drawing.Size(21, 22);
            this.lPort.TabIndex = 0;
            this.lPort.Text = "Port";
            this.lPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pHostBorder);
            this.panel1.Controls.Add(this.tbHost);
            this.panel1.Controls.Add(this.lHost);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panel1.Size = new System.Drawing.Size(170, 39);
            this.panel1.TabIndex = 3;
            // 
            // pHostBorder
            // 
            this.pHostBorder.BackColor = System.Drawing.Color.Gray;
            this.pHostBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pHostBorder.Location = new System.Drawing.Point(5, 38);
            this.pHostBorder.Name = "pHostBorder";
            this.pHostBorder.Size = new System.Drawing.Size(160, 1);
            this.pHostBorder.TabIndex = 2;
            // 
            // tbHost
            // 
            this.tbHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbHost.BackColor = System.Drawing.SystemColors.Control;
            this.tbHost.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbHost.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHost.Location = new System.Drawing.Point(5, 19);
            this.tbHost.Margin = new System.Windows.Forms.Padding(5, 5, 5, 3);
            this.tbHost.Name = "tbHost";
            this.tbHost.Size = new System.Drawing.Size(160, 16);
            this.tbHost.TabIndex = 2;
            this.tbHost.Enter += new System.EventHandler(this.tbHost_Enter);
            this.tbHost.Leave += new System.EventHandler(this.tbHost_Leave);
            this.tbHost.Validating += new System.ComponentModel.CancelEventHandler(this.tbHost_Validating);
            // 
            // lHost
            // 
            this.lHost.AutoSize = true;
            this.lHost.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHost.Location = new System.Drawing.Point(3, 0);
            this.lHost.Margin = new System.Windows.Forms.Padding(0);
            this.lHost.Name = "lHost";
            this.lHost.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lHost.Size = new System.Drawing.Size(23, 22);
            this.lHost.TabIndex = 0;
            this.lHost.Text = "Host";
            this.lHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pProfilename
            // 
            this.pProfilename.Controls.Add(this.pProfilenameBorder);
            this.pProfilename.Controls.Add(this.tbProfilename);
            this.pProfilename.Controls.Add(this.lProfilenameHeader);
            this.pProfilename.Dock = System.Windows.Forms.DockStyle.Top;
            this.pProfilename.Location = new System.Drawing.Point(0, 0);
            this.pProfilename.Name = "pProfilename";
            this.pProfilename.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pProfilename.Size = new System.Drawing.Size(248, 39);
            this.pProfilename.TabIndex = 1;
            // 
            // pProfilenameBorder
            // 
            this.pProfilenameBorder.BackColor = System.Drawing.Color.Gray;
            this.pProfilenameBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pProfilenameBorder.Location = new System.Drawing.Point(5, 38);
            this.pProfilenameBorder.Name = "pProfilenameBorder";
            this.pProfilenameBorder.Size = new System.Drawing.Size(238, 1);
            this.pProfilenameBorder.TabIndex = 2;
            // 
            // tbProfilename
            // 
            this.tbProfilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProfilename.BackColor = System.Drawing.SystemColors.Control;
            this.tbProfilename.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbProfilename.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbProfilename.Location = new System.Drawing.Point(5, 20);
            this.tbProfilename.Margin = new System.Windows.Forms.Padding(5, 5, 5, 3);
            this.tbProfilename.Name = "tbProfilename";
            this.tbProfilename.Size = new System.Drawing.Size(238, 16);
            this.tbProfilename.TabIndex = 1;
            this.tbProfilename.Enter += new System.EventHandler(this.tbProfilename_Enter);
            this.tbProfilename.Leave += new System.EventHandler(this.tbProfilename_Leave);
            this.tbProfilename.Validating += new System.ComponentModel.CancelEventHandler(this.tbProfilename_Validating);
            // 
            // lProfilenameHeader
            // 
            this.lProfilenameHeader.AutoSize = true;
            this.lProfilenameHeader.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProfilenameHeader.Location = new System.Drawing.Point(3, 0);
            this.lProfilenameHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lProfilenameHeader.Name = "lProfilenameHeader";
            this.lProfilenameHeader.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lProfilenameHeader.Size = new System.Drawing.Size(48, 22);
            this.lProfilenameHeader.TabIndex = 0;
            this.lProfilenameHeader.Text = "Profilname";
            this.lProfilenameHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // CredentialsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pMainRight);
            this.Name = "CredentialsPanel";
            this.Size = new System.Drawing.Size(268, 281);
            this.pMainRight.ResumeLayout(false);
            this.pInputContainer.ResumeLayout(false);
            this.pUserNamePassword.ResumeLayout(false);
            this.pSaveLoginData.ResumeLayout(false);
            this.pSaveLoginData.PerformLayout();
            this.pPassword.ResumeLayout(false);
            this.pPassword.PerformLayout();
            this.pUsername.ResumeLayout(false);
            this.pUsername.PerformLayout();
            this.pServerData.ResumeLayout(false);
            this.pAnonymAccess.ResumeLayout(false);
            this.pAnonymAccess.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pProfilename.ResumeLayout(false);
            this.pProfilename.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pSaveLoginData;
        public System.Windows.Forms.CheckBox cbSaveLoginData;
        private System.Windows.Forms.Panel pPassword;
        private System.Windows.Forms.Panel pPasswordBorder;
        public System.Windows.Forms.TextBox tbPassword;
        public System.Windows.Forms.Label lPassword;
        private System.Windows.Forms.Panel pUsername;
        private System.Windows.Forms.Panel pUsernameBorder;
        public System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Panel pAnonymAccess;
        public System.Windows.Forms.CheckBox cbAnonymAccess;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pPortBorder;
        public System.Windows.Forms.TextBox tbPort;
        public System.Windows.Forms.Label lPort;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pHostBorder;
        public System.Windows.Forms.TextBox tbHost;
        public System.Windows.Forms.Label lHost;
        private System.Windows.Forms.Panel pProfilename;
        private System.Windows.Forms.Panel pProfilenameBorder;
        public System.Windows.Forms.TextBox tbProfilename;
        public System.Windows.Forms.Label lProfilenameHeader;
        public System.Windows.Forms.Panel pMainRight;
        public System.Windows.Forms.Label lUsername;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel pUserNamePassword;
        private System.Windows.Forms.Panel pServerData;
        public System.Windows.Forms.Panel pInputContainer;
    }
}
