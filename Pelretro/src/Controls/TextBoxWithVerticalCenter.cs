/*
 * Wraps a borderless TextBox in a user control that paints its own one-pixel frame and keeps the
 * inner box vertically centered. Text, Font and ForeColor forward to the inner box. Any size
 * change of either control, or a font change of the outer control, runs centerBox again. Because
 * of this, a larger inner font still leaves the box centered.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Pelretro.Controls
{
    public partial class TextBoxWithVerticalCenter : UserControl
    {
        public TextBoxWithVerticalCenter()
        {
            InitializeComponent();
            centerBox();
        }

        [Browsable(true)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        private void TextBoxWithVerticalCenter_SizeChanged(object sender, EventArgs e)
        {
            centerBox();
        }

        private void TextBoxWithVerticalCenter_Resize(object sender, EventArgs e)
        {
            centerBox();
        }

        [Browsable(true)]
        public new Font Font
        {
            get { return textBox.Font; }
            set { textBox.Font = value; }
        }

        public new Color ForeColor
        {
            get { return textBox.ForeColor; }
            set { textBox.ForeColor = value; }
        }

        private void TextBoxWithVerticalCenter_FontChanged(object sender, EventArgs e)
        {
            centerBox();
        }

        private void centerBox()
        {
            textBox.Left = 3;
            // Example: with the default height of 30 and an inner height of 13, the box sits at
            // Top 8, because integer division drops the half pixel.
            textBox.Top = (this.Height - textBox.Height) / 2;
            // Leaves 3 pixels on the left and 4 on the right, so the text stays inside the painted
            // frame.
            textBox.Width = this.Width - 7;
        }

        [Browsable(true)]

        public event EventHandler TextChanged;
        /// <summary>
        /// Raises the inner box's change again, with this control as the sender.
        /// </summary>
        private void textBox_TextChanged(object sender, System.EventArgs e)
        {
            if (TextChanged != null)
            {
                TextChanged(this, e);
            }
        }

        private void textBox_Resize(object sender, EventArgs e)
        {
            centerBox();
        }

        private void TextBoxWithVerticalCenter_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
                Resources.ScanTools.FrameColor, ButtonBorderStyle.Solid);
        }
    }
}
