namespace Pelretro.Dialogs
{
    partial class PasswordDialog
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
            this.textPassword = new System.Windows.Forms.TextBox();
            this.lText = new System.Windows.Forms.Label();
            this.lPasswordText = new System.Windows.Forms.Label();
            this.lSeparator = new System.Windows.Forms.Label();
            this.lHint = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.bnCancel = new Pelretro.Controls.MButton();
            this.bnOk = new Pelretro.Controls.MButton();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(102, 80);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(285, 27);
            this.textPassword.TabIndex = 0;
            this.textPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textPassword_KeyDown);
            // 
            // lText
            // 
            this.lText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lText.Location = new System.Drawing.Point(102, 12);
            this.lText.Name = "lText";
            this.lText.Size = new System.Drawing.Size(285, 65);
            this.lText.TabIndex = 3;
            this.lText.Text = "Please enter the support password:";
            this.lText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lPasswordText
            // 
            this.lPasswordText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPasswordText.Location = new System.Drawing.Point(12, 80);
            this.lPasswordText.Name = "lPasswordText";
            this.lPasswordText.Size = new System.Drawing.Size(84, 27);
            this.lPasswordText.TabIndex = 4;
            this.lPasswordText.Text = "Password:";
            this.lPasswordText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lSeparator
            // 
            this.lSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lSeparator.Location = new System.Drawing.Point(12, 115);
            this.lSeparator.Name = "lSeparator";
            this.lSeparator.Size = new System.Drawing.Size(375, 2);
            this.lSeparator.TabIndex = 5;
            // 
            // lHint
            // 
            this.lHint.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(41)))));
            this.lHint.Location = new System.Drawing.Point(12, 125);
            this.lHint.Name = "lHint";
            this.lHint.Size = new System.Drawing.Size(137, 50);
            this.lHint.TabIndex = 7;
            this.lHint.Text = "Password not correct!";
            this.lHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lHint.Visible = false;
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(12, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(60, 60);
            this.picLogo.TabIndex = 6;
            this.picLogo.TabStop = false;
            // 
            // bnCancel
            // 
            this.bnCancel.BackColor = System.Drawing.Color.White;
            this.bnCancel.BorderWidth = 1;
            this.bnCancel.Default = false;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCancel.Location = new System.Drawing.Point(275, 125);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(110, 50);
            this.bnCancel.TabIndex = 1;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bnOk
            // 
            this.bnOk.BackColor = System.Drawing.Color.White;
            this.bnOk.BorderWidth = 1;
            this.bnOk.Default = false;
            this.bnOk.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnOk.Location = new System.Drawing.Point(155, 125);
            this.bnOk.Name = "bnOk";
            this.bnOk.Size = new System.Drawing.Size(110, 50);
            this.bnOk.TabIndex = 2;
            this.bnOk.Text = "OK";
            this.bnOk.UseVisualStyleBackColor = true;
            this.bnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // PasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 187);
            this.ControlBox = false;
            this.Controls.Add(this.lHint);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lSeparator);
            this.Controls.Add(this.lPasswordText);
            this.Controls.Add(this.lText);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnOk);
            this.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PasswordDialog";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.Load += new System.EventHandler(this.PasswordDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Pelretro.Controls.MButton bnOk;
        private Pelretro.Controls.MButton bnCancel;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label lText;
        private System.Windows.Forms.Label lPasswordText;
        private System.Windows.Forms.Label lSeparator;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lHint;
    }
}
