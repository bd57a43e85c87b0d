/*
 * Flat, transparent button that swaps between three images and text colours as the mouse leaves,
 * enters and presses it. Each handler sets Image and ForeColor, repaints at once with Refresh, and
 * then calls the base handler.
 */
namespace Pelretro.ScanTools.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageButton : Button
    {
        private bool localizable;
        private Size size = new Size(0, 0);

        public ImageButton()
        {
            // InitializeComponent sets a 144x24 size first. The size assigned next replaces it
            // with the idle image's size plus one pixel in each direction.
            InitializeComponent();
            //die 1px dicken RÃ¤nder sollen nicht am Rand sein
            Size = new Size(ImageResources.buttonLeave.Width+1, ImageResources.buttonLeave.Height+1);
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            Image = ImageResources.buttonLeave;
            ForeColor = Resources.PelretroColor[2];
            // Refresh repaints synchronously, so the new image is drawn before any subscribers to
            // the base event run.
            Refresh();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseEnter(System.EventArgs e)
        {
            Image = ImageResources.buttonEnter;
            ForeColor = Resources.PelretroColor[0];
            Refresh();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            Image = ImageResources.buttonClick;
            ForeColor = Resources.PelretroColor[2];
            Refresh();
            base.OnMouseDown(mevent);
        }

        public bool Localizable
        {
            // The value is only stored; nothing in this class reads it.
            get { return localizable; }
            set { localizable = value; }
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            BackColor = Color.Transparent;
            FlatAppearance.BorderSize = 0;
            FlatStyle = FlatStyle.Flat;
            Font = new Font("Segoe UI", (float)9.75, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Image = ImageResources.buttonLeave;
            Size = new Size(144, 24);
            UseVisualStyleBackColor = false;
            
            ResumeLayout(false);
        }
    }
}
