using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    /// <summary>
    /// A text only button drawn with a frame.
    /// </summary>
    public class MButton : Button
    {
        private bool isDefault;
        private int borderWidth = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="MButton"/> class.
        /// </summary>
        public MButton()
        {
            Size = new Size(148, 50);
            Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BackColor = Color.White;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MButton"/> class.
        /// </summary>
        /// <param name="Caption">The caption.</param>
        /// <param name="Default">if set to <c>true</c> [default].</param>
        public MButton(string Caption, bool Default = false)
        {
            Size = new Size(148, 50);
            Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Text = Caption;
            this.Default = Default;
            BackColor = Color.White;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MButton"/> is default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if default; otherwise, <c>false</c>.
        /// </value>
        public bool Default
        {
            get { return isDefault; }
            set
            {
                isDefault = value;
                borderWidth = value ? 2 : 1;
            }
        }

        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        /// <value>
        /// The width of the border.
        /// </value>
        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Rectangle bounds = new Rectangle(ClientRectangle.Top + this.borderWidth / 2, ClientRectangle.Left + this.borderWidth / 2, ClientRectangle.Width - this.borderWidth, ClientRectangle.Height - this.borderWidth);
            using (Pen framePen = new Pen(Pelretro.Resources.ScanTools.FrameColor, this.borderWidth))
            {
                e.Graphics.DrawRectangle(framePen, bounds);
            }

            SizeF sz;
            sz = e.Graphics.MeasureString(this.Text, this.Font);

            PointF p = new PointF((this.Width - sz.Width) / 2, (this.Height - sz.Height) / 2);
            using (SolidBrush textBrush = new SolidBrush(this.Enabled ? ForeColor : Pelretro.Resources.ScanTools.FrameColor))
            {
                e.Graphics.DrawString(this.Text, this.Font, textBrush, p);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseDown"/> event.
        /// </summary>
        /// <param name="mevent">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            BackColor = Color.FromArgb(164, 164, 164);
            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseUp"/> event.
        /// </summary>
        /// <param name="mevent">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            BackColor = Color.White;
            base.OnMouseUp(mevent);
        }

        #region Private Methods
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.UseVisualStyleBackColor = false;
            this.MouseDown += new MouseEventHandler(MButton_MouseDown);
            this.MouseUp += new MouseEventHandler(MButton_MouseUp);
            this.ResumeLayout(false);
        }

        void MButton_MouseDown(object sender, MouseEventArgs e)
        {
            BackColor = Color.FromArgb(164, 164, 164);
        }

        void MButton_MouseUp(object sender, MouseEventArgs e)
        {
            BackColor = Color.White;
        }
        #endregion
    }
}
