/*
 * Turns drags on the header strip into screen positions passed to OnMoving, and close-button
 * releases into OnClose calls; MouseDown stores the grab offset and starts a drag that MouseUp
 * ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    public partial class HeaderPanel : UserControl
    {
        private bool _dragging;
        private Point _start_point = new Point(0, 0);

        public HeaderPanel()
        {
            InitializeComponent();

            // Follows InitializeComponent so it overrides the designer's background.
            pHeader.BackColor = System.Drawing.Color.FromArgb(53, 60, 65);
        }

        public Action OnClose { get; set; }

        public Action<System.Drawing.Point> OnMoving { get; set; }

        private void pHeaderClose_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnClose();
        }

        private void pHeader_MouseDown(object sender, MouseEventArgs e)
        {
            _dragging = true;
            _start_point = new Point(e.X, e.Y);
        }

        private void pHeader_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragging)
            {

                // e.Location is relative to pHeader, which sits at this control's origin, so
                // converting through this control gives the same screen point.
                Point p1 = PointToScreen(e.Location);
                // Grabbing at (10, 5) with the cursor at screen (300, 200) reports (290, 195).
                Point p2 = new Point(p1.X - this._start_point.X, p1.Y - this._start_point.Y);
                OnMoving(p2);
            }
        }

        private void pHeader_MouseUp(object sender, MouseEventArgs e)
        {
            _dragging = false;
        }
    }
}
