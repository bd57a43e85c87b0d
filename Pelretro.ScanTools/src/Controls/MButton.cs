/*
 * Paints a button as just its background, a one-pixel black outline and centered text, in place of
 * the standard button look.
 */
namespace Pelretro.ScanTools.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    public class MButton : Button
    {
        private const int borderWidth = 1;
        public MButton() : base()
        {
            Size = new Size(75, 26);
            Font = new Font("Segoe UI", (float)9.75, FontStyle.Bold);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background call replaces base painting, so the standard button face never
            // appears.
            base.OnPaintBackground(e);
            Rectangle rect = ClientRectangle;
            // Subtracting the pen width keeps the outline inside the control, since DrawRectangle
            // covers one extra pixel right and bottom.
            Rectangle rectBorder = new Rectangle(
                rect.Top,
                rect.Left,
                rect.Width - borderWidth,
                rect.Height - borderWidth);

            using (Pen borderPen = new Pen(Color.Black, borderWidth))
            {
                e.Graphics.DrawRectangle(
                    borderPen,
                    rectBorder);
            }

            SizeF stringSize = e.Graphics.MeasureString(Text, Font);
            // Example: at width 75 with text 35 pixels wide, x is (75 - 35) / 2 = 20.
            PointF stringPoint = new PointF(
                (Width - stringSize.Width) / 2,
                (Height - stringSize.Height) / 2);

            using (SolidBrush textBrush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(
                    Text,
                    Font,
                    textBrush,
                    stringPoint);
            }
        }
    }
}
