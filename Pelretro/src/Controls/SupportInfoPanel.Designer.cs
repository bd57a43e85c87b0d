using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    partial class SupportInfoPanel
    {
        protected System.Windows.Forms.Panel p_supportinfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label l_faxnumber;
        private System.Windows.Forms.Label l_caption_internet;
        private System.Windows.Forms.Label l_phonenumber;
        private System.Windows.Forms.Label l_caption_email;
        private System.Windows.Forms.Label l_caption_phonenumber;
        private System.Windows.Forms.Label l_caption_faxnumber;
        private System.Windows.Forms.LinkLabel l_internet;
        private System.Windows.Forms.Label l_mail;
        private System.Windows.Forms.Label l_support_header;

        private void InitializeComponent()
        {
            this.p_supportinfo = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.l_mail = new System.Windows.Forms.Label();
            this.l_faxnumber = new System.Windows.Forms.Label();
            this.l_caption_internet = new System.Windows.Forms.Label();
            this.l_phonenumber = new System.Windows.Forms.Label();
            this.l_caption_email = new System.Windows.Forms.Label();
            this.l_caption_phonenumber = new System.Windows.Forms.Label();
            this.l_caption_faxnumber = new System.Windows.Forms.Label();
            this.l_internet = new System.Windows.Forms.LinkLabel();
            this.l_support_header = new System.Windows.Forms.Label();
            this.p_supportinfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_supportinfo
            // 
            this.p_supportinfo.Controls.Add(this.tableLayoutPanel1);
            this.p_supportinfo.Controls.Add(this.l_support_header);
            this.p_supportinfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_supportinfo.Location = new System.Drawing.Point(0, 0);
            this.p_supportinfo.Name = "p_supportinfo";
            this.p_supportinfo.Size = new System.Drawing.Size(488, 104);
            this.p_supportinfo.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.l_mail, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.l_faxnumber, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.l_caption_internet, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.l_phonenumber, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.l_caption_email, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.l_caption_phonenumber, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.l_caption_faxnumber, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.l_internet, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 41);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(488, 59);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // l_mail
            // 
            this.l_mail.AutoSize = true;
            this.l_mail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_mail.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.l_mail.Location = new System.Drawing.Point(315, 0);
            this.l_mail.Name = "l_mail";
            this.l_mail.Size = new System.Drawing.Size(170, 29);
            this.l_mail.TabIndex = 8;
            this.l_mail.Text = "support@firm.example";
            this.l_mail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_faxnumber
            // 
            this.l_faxnumber.AutoSize = true;
            this.l_faxnumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_faxnumber.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.l_faxnumber.Location = new System.Drawing.Point(113, 29);
            this.l_faxnumber.Name = "l_faxnumber";
            this.l_faxnumber.Size = new System.Drawing.Size(129, 30);
            this.l_faxnumber.TabIndex = 0;
            this.l_faxnumber.Text = "+49 30 - 123456 872";
            this.l_faxnumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_caption_internet
            // 
            this.l_caption_internet.AutoSize = true;
            this.l_caption_internet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_caption_internet.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.l_caption_internet.Location = new System.Drawing.Point(248, 29);
            this.l_caption_internet.Name = "l_caption_internet";
            this.l_caption_internet.Size = new System.Drawing.Size(61, 30);
            this.l_caption_internet.TabIndex = 1;
            this.l_caption_internet.Text = "Internet:";
            this.l_caption_internet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_phonenumber
            // 
            this.l_phonenumber.AutoSize = true;
            this.l_phonenumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_phonenumber.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.l_phonenumber.Location = new System.Drawing.Point(113, 0);
            this.l_phonenumber.Name = "l_phonenumber";
            this.l_phonenumber.Size = new System.Drawing.Size(129, 29);
            this.l_phonenumber.TabIndex = 2;
            this.l_phonenumber.Text = "+49 30 - 123456 72";
            this.l_phonenumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_caption_email
            // 
            this.l_caption_email.AutoSize = true;
            this.l_caption_email.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_caption_email.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.l_caption_email.Location = new System.Drawing.Point(248, 0);
            this.l_caption_email.Name = "l_caption_email";
            this.l_caption_email.Size = new System.Drawing.Size(61, 29);
            this.l_caption_email.TabIndex = 3;
            this.l_caption_email.Text = "E-Mail:";
            this.l_caption_email.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_caption_phonenumber
            // 
            this.l_caption_phonenumber.AutoSize = true;
            this.l_caption_phonenumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_caption_phonenumber.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.l_caption_phonenumber.Location = new System.Drawing.Point(3, 0);
            this.l_caption_phonenumber.Name = "l_caption_phonenumber";
            this.l_caption_phonenumber.Size = new System.Drawing.Size(104, 29);
            this.l_caption_phonenumber.TabIndex = 4;
            this.l_caption_phonenumber.Text = "phone number:";
            this.l_caption_phonenumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_caption_faxnumber
            // 
            this.l_caption_faxnumber.AutoSize = true;
            this.l_caption_faxnumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_caption_faxnumber.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.l_caption_faxnumber.Location = new System.Drawing.Point(3, 29);
            this.l_caption_faxnumber.Name = "l_caption_faxnumber";
            this.l_caption_faxnumber.Size = new System.Drawing.Size(104, 30);
            this.l_caption_faxnumber.TabIndex = 5;
            this.l_caption_faxnumber.Text = "fax number:";
            this.l_caption_faxnumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_internet
            // 
            this.l_internet.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(41)))));
            this.l_internet.AutoSize = true;
            this.l_internet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_internet.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.l_internet.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(41)))));
            this.l_internet.Location = new System.Drawing.Point(315, 29);
            this.l_internet.Name = "l_internet";
            this.l_internet.Size = new System.Drawing.Size(170, 30);
            this.l_internet.TabStop = false;
            this.l_internet.Text = "www.firm.example";
            this.l_internet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_internet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.l_internet_LinkClicked);
            // 
            // l_support_header
            // 
            this.l_support_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_support_header.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.l_support_header.Location = new System.Drawing.Point(0, 0);
            this.l_support_header.Margin = new System.Windows.Forms.Padding(0);
            this.l_support_header.Name = "l_support_header";
            this.l_support_header.Size = new System.Drawing.Size(488, 41);
            this.l_support_header.TabIndex = 1;
            this.l_support_header.Text = "technical support";
            this.l_support_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SupportInfoPanel
            // 
            this.Controls.Add(this.p_supportinfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SupportInfoPanel";
            this.Size = new System.Drawing.Size(493, 104);
            this.p_supportinfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
