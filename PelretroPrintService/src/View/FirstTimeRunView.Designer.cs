namespace Pelretro.PrintService.View
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Pelretro.PrintService;
    using Pelretro.PrintService.View.Interfaces;

    partial class FirstTimeRunView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;
        private Panel pBottom2;
        private Button bnDiscard;
        private Panel panel4;
        private Button bnAccept;
        private Panel pText;
        private Label lText;
        private Panel pHeadline;
        private Label lHeadline;
        private Panel pMain;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirstTimeRunView));
            this.pBottom2 = new Panel();
            this.bnDiscard = new Button();
            this.panel4 = new Panel();
            this.bnAccept = new Button();
            this.pHeadline = new Panel();
            this.lHeadline = new Label();
            this.pText = new Panel();
            this.lText = new Label();
            this.pMain = new Panel();
            this.pMainBackground.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.pBottom2.SuspendLayout();
            this.pHeadline.SuspendLayout();
            this.pText.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMainBackground
            // 
            this.pMainBackground.Controls.Add(this.pMain);
            this.pMainBackground.Controls.Add(this.pText);
            this.pMainBackground.Controls.Add(this.pHeadline);
            // 
            // pBottom
            // 
            this.pBottom.Controls.Add(this.pBottom2);
            this.pBottom.Location = new System.Drawing.Point(0, 396);
            // 
            // pBottom2
            // 
            this.pBottom2.CausesValidation = false;
            this.pBottom2.Controls.Add(this.bnDiscard);
            this.pBottom2.Controls.Add(this.panel4);
            this.pBottom2.Controls.Add(this.bnAccept);
            this.pBottom2.Dock = DockStyle.Bottom;
            this.pBottom2.Location = new System.Drawing.Point(0, 0);
            this.pBottom2.Margin = new Padding(0, 5, 5, 5);
            this.pBottom2.Name = "pBottom2";
            this.pBottom2.Padding = new Padding(0, 5, 5, 5);
            this.pBottom2.Size = new System.Drawing.Size(512, 45);
            this.pBottom2.TabIndex = 16;
            // 
            // bnDiscard
            // 
            this.bnDiscard.CausesValidation = false;
            this.bnDiscard.Dock = DockStyle.Right;
            this.bnDiscard.FlatAppearance.BorderSize = 0;
            this.bnDiscard.FlatStyle = FlatStyle.Flat;
            this.bnDiscard.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bnDiscard.Location = new Point(257, 5);
            this.bnDiscard.Name = "bnDiscard";
            this.bnDiscard.Size = new Size(120, 35);
            this.bnDiscard.TabIndex = 8;
            this.bnDiscard.TabStop = false;
            this.bnDiscard.Text = "Überspringen";
            this.bnDiscard.UseVisualStyleBackColor = true;
            this.bnDiscard.Click += new System.EventHandler(this.bnDiscard_Click);
            // 
            // panel4
            // 
            this.panel4.Dock = DockStyle.Right;
            this.panel4.Location = new Point(377, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(10, 35);
            this.panel4.TabIndex = 9;
            // 
            // bnAccept
            // 
            this.bnAccept.BackColor = Color.Red;
            this.bnAccept.Dock = DockStyle.Right;
            this.bnAccept.FlatAppearance.BorderSize = 0;
            this.bnAccept.FlatStyle = FlatStyle.Flat;
            this.bnAccept.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bnAccept.ForeColor = Color.White;
            this.bnAccept.Location = new Point(387, 5);
            this.bnAccept.Margin = new Padding(0);
            this.bnAccept.Name = "bnAccept";
            this.bnAccept.Size = new Size(120, 35);
            this.bnAccept.TabIndex = 7;
            this.bnAccept.TabStop = false;
            this.bnAccept.Text = "Weiter";
            this.bnAccept.UseVisualStyleBackColor = true;
            this.bnAccept.Click += new System.EventHandler(this.bnAccept_Click);
            // 
            // pHeadline
            // 
            this.pHeadline.Controls.Add(this.lHeadline);
            this.pHeadline.Dock = DockStyle.Top;
            this.pHeadline.Location = new Point(1, 1);
            this.pHeadline.Name = "pHeadline";
            this.pHeadline.Padding = new Padding(10, 0, 0, 0);
            this.pHeadline.Size = new Size(510, 43);
            this.pHeadline.TabIndex = 0;
            // 
            // lHeadline
            // 
            this.lHeadline.Dock = DockStyle.Fill;
            this.lHeadline.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lHeadline.Location = new Point(10, 0);
            this.lHeadline.Name = "lHeadline";
            this.lHeadline.Size = new Size(500, 43);
            this.lHeadline.TabIndex = 0;
            this.lHeadline.Text = "Willkommen";
            this.lHeadline.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pText
            // 
            this.pText.Controls.Add(this.lText);
            this.pText.Dock = DockStyle.Top;
            this.pText.Location = new Point(1, 44);
            this.pText.Name = "pText";
            this.pText.Padding = new Padding(10, 0, 10, 0);
            this.pText.Size = new Size(510, 98);
            this.pText.TabIndex = 1;
            // 
            // lText
            // 
            this.lText.Dock = DockStyle.Fill;
            this.lText.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lText.ImageAlign = ContentAlignment.TopLeft;
            this.lText.Location = new Point(10, 0);
            this.lText.Name = "lText";
            this.lText.Size = new Size(490, 98);
            this.lText.TabIndex = 0;
            this.lText.Text = resources.GetString("lText.Text");
            // 
            // pMain
            // 
            this.pMain.AutoScroll = true;
            this.pMain.Dock = DockStyle.Fill;
            this.pMain.Location = new Point(1, 142);
            this.pMain.Name = "pMain";
            this.pMain.Size = new Size(510, 213);
            this.pMain.TabIndex = 3;
            // 
            // FirstTimeRunView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(512, 441);
            this.Name = "FirstTimeRunView";
            this.Text = "PrintService Wizard";
            this.pMainBackground.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            this.pBottom2.ResumeLayout(false);
            this.pHeadline.ResumeLayout(false);
            this.pText.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        void IFirstTimeRunView.Close()
        {
            this.Close();
        }

        DialogResult IView.ShowDialog()
        {
            return base.ShowDialog();
        }
    }
}
