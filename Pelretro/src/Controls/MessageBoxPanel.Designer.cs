using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    partial class MessageBoxPanel
    {
        #region Designer

        private System.Windows.Forms.Panel pnlInfo;

        protected RichTextBoxEx rtfRichTextBoxEx;
        private System.Windows.Forms.Panel pnlRtfText;
        protected System.Windows.Forms.Panel pAdditionalInformation;

        private void InitializeComponent()
        {
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlRtfText = new System.Windows.Forms.Panel();
            this.rtfRichTextBoxEx = new Pelretro.Controls.RichTextBoxEx();
            this.pAdditionalInformation = new System.Windows.Forms.Panel();
            this.pnlInfo.SuspendLayout();
            this.pnlRtfText.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlInfo.Controls.Add(this.pnlRtfText);
            this.pnlInfo.Controls.Add(this.pAdditionalInformation);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(3);
            this.pnlInfo.Size = new System.Drawing.Size(472, 373);
            this.pnlInfo.TabIndex = 0;
            // 
            // pnlRtfText
            // 
            this.pnlRtfText.Controls.Add(this.rtfRichTextBoxEx);
            this.pnlRtfText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRtfText.Location = new System.Drawing.Point(3, 108);
            this.pnlRtfText.Name = "pnlRtfText";
            this.pnlRtfText.Padding = new System.Windows.Forms.Padding(5);
            this.pnlRtfText.Size = new System.Drawing.Size(466, 262);
            this.pnlRtfText.TabIndex = 0;
            // 
            // rtfRichTextBoxEx
            // 
            this.rtfRichTextBoxEx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.rtfRichTextBoxEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfRichTextBoxEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfRichTextBoxEx.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.rtfRichTextBoxEx.Location = new System.Drawing.Point(5, 5);
            this.rtfRichTextBoxEx.MouseInteractionDisabled = true;
            this.rtfRichTextBoxEx.Name = "rtfRichTextBoxEx";
            this.rtfRichTextBoxEx.Size = new System.Drawing.Size(456, 252);
            this.rtfRichTextBoxEx.TabIndex = 0;
            this.rtfRichTextBoxEx.TabStop = false;
            this.rtfRichTextBoxEx.Text = "";
            // 
            // pAdditionalInformation
            // 
            this.pAdditionalInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pAdditionalInformation.Location = new System.Drawing.Point(3, 3);
            this.pAdditionalInformation.Name = "pAdditionalInformation";
            this.pAdditionalInformation.Size = new System.Drawing.Size(466, 105);
            this.pAdditionalInformation.TabIndex = 1;
            // 
            // MessageBoxPanel
            // 
            this.Controls.Add(this.pnlInfo);
            this.Name = "MessageBoxPanel";
            this.Size = new System.Drawing.Size(472, 373);
            this.pnlInfo.ResumeLayout(false);
            this.pnlRtfText.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
