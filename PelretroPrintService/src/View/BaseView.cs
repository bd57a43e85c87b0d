using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    /// <summary>
    /// Frameless window of all dialogs: a header strip (logo, close, drag to move), the main area
    /// and a bottom strip for buttons. They exist before a derived InitializeComponent runs.
    /// </summary>
    public class BaseView : Form
    {
        protected HeaderPanel headerPanel;
        protected Panel pMainBackground;
        protected Panel pBottom;

        public BaseView()
        {
            this.headerPanel = new HeaderPanel();
            this.pMainBackground = new Panel();
            this.pBottom = new Panel();
            this.SuspendLayout();

            this.pMainBackground.Dock = DockStyle.Fill;
            this.pMainBackground.Padding = new Padding(1, 1, 1, 0);
            this.pMainBackground.BackColor = Color.White;
            this.pMainBackground.Name = "pMainBackground";

            this.pBottom.Dock = DockStyle.Bottom;
            this.pBottom.Height = 45;
            this.pBottom.BackColor = Color.White;
            this.pBottom.Name = "pBottom";

            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Height = 40;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.OnClose = () => this.Close();
            this.headerPanel.OnMoving = point => this.Location = point;

            this.Controls.Add(this.pMainBackground);
            this.Controls.Add(this.pBottom);
            this.Controls.Add(this.headerPanel);

            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = Color.FromArgb(53, 60, 65);
            this.Font = new Font("Segoe UI", 9F);
            this.ResumeLayout(false);
        }
    }
}
