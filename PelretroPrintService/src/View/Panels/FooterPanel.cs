using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View.Panels
{
    /// <summary>
    /// Bottom strip with an OK and a Cancel button that call OnOk and OnCancel.
    /// </summary>
    public class FooterPanel : UserControl
    {
        private Button bnOk;
        private Button bnCancel;

        public Action OnOk { get; set; }

        public Action OnCancel { get; set; }

        public FooterPanel()
        {
            this.bnOk = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();

            this.bnCancel.Dock = DockStyle.Right;
            this.bnCancel.FlatStyle = FlatStyle.Flat;
            this.bnCancel.FlatAppearance.BorderSize = 0;
            this.bnCancel.BackColor = Color.FromArgb(236, 237, 238);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(110, 35);
            this.bnCancel.Text = TCORE.bnCancel;
            this.bnCancel.CausesValidation = false;
            this.bnCancel.Click += (sender, e) => OnCancel?.Invoke();

            this.bnOk.Dock = DockStyle.Right;
            this.bnOk.FlatStyle = FlatStyle.Flat;
            this.bnOk.FlatAppearance.BorderSize = 0;
            this.bnOk.BackColor = Color.FromArgb(227, 0, 27);
            this.bnOk.FlatAppearance.MouseOverBackColor = Color.FromArgb(185, 0, 21);
            this.bnOk.ForeColor = Color.White;
            this.bnOk.Name = "bnOk";
            this.bnOk.Size = new Size(110, 35);
            this.bnOk.Text = TCORE.bnOK;
            this.bnOk.Click += (sender, e) => OnOk?.Invoke();

            var gap = new Panel { Dock = DockStyle.Right, Width = 5 };
            this.Controls.Add(this.bnOk);
            this.Controls.Add(gap);
            this.Controls.Add(this.bnCancel);
            this.Padding = new Padding(0, 5, 5, 5);
            this.BackColor = Color.White;
            this.Name = "FooterPanel";
            this.Size = new Size(512, 45);
            this.ResumeLayout(false);
        }
    }
}
