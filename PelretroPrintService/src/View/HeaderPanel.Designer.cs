namespace Pelretro.PrintService.View
{
    partial class HeaderPanel
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pHeader = new System.Windows.Forms.Panel();
            this.pHeaderLogo = new System.Windows.Forms.Panel();
            this.pHeaderClose = new System.Windows.Forms.Panel();
            this.pHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pHeader.Controls.Add(this.pHeaderLogo);
            this.pHeader.Controls.Add(this.pHeaderClose);
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(500, 40);
            this.pHeader.TabIndex = 13;
            this.pHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pHeader_MouseDown);
            this.pHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pHeader_MouseMove);
            this.pHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pHeader_MouseUp);
            // 
            // pHeaderLogo
            // 
            this.pHeaderLogo.BackgroundImage = global::Pelretro.PrintService.Properties.Resources.pelretro;
            this.pHeaderLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pHeaderLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pHeaderLogo.Location = new System.Drawing.Point(0, 0);
            this.pHeaderLogo.Name = "pHeaderLogo";
            this.pHeaderLogo.Size = new System.Drawing.Size(131, 40);
            this.pHeaderLogo.TabIndex = 2;
            // 
            // pHeaderClose
            // 
            this.pHeaderClose.BackgroundImage = global::Pelretro.PrintService.Properties.Resources.close;
            this.pHeaderClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pHeaderClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pHeaderClose.Location = new System.Drawing.Point(457, 0);
            this.pHeaderClose.Name = "pHeaderClose";
            this.pHeaderClose.Size = new System.Drawing.Size(43, 40);
            this.pHeaderClose.TabIndex = 1;
            this.pHeaderClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pHeaderClose_MouseUp);
            // 
            // HeaderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pHeader);
            this.Name = "HeaderPanel";
            this.Size = new System.Drawing.Size(500, 40);
            this.pHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pHeader;
        private System.Windows.Forms.Panel pHeaderLogo;
        private System.Windows.Forms.Panel pHeaderClose;
    }
}
