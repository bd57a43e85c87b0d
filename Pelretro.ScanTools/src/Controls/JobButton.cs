/*
 * Draws a job button entirely in OnPaint: a background picked from the press and selection state,
 * optional shadow strips, a word-wrapped caption and a coloured beam in the top-right corner. The
 * mouse handlers store a MouseStates value and call Refresh, so the pressed fill shows at once
 * while the button is held. Selected and Text also repaint when set, while the colour and shadow
 * properties only store values that take effect on the next paint. Colours start from Resources,
 * and the designer code fixes font, padding, double buffering and the 180x60 default size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Pelretro.ScanTools.Controls
{
    /// <summary>
    /// This is just a label wearing the costume of a button.
    /// </summary>
    public class JobButton : UserControl
    {
        #region Declarations
        /// <summary>
        /// Specifies the current state of the mouse in relation to <see cref="JobButton"/>.
        /// </summary>
        protected enum MouseStates : int
        {
            /// <summary>
            /// The mouse is outside of <see cref="JobButton"/>.
            /// </summary>
            Leave,

            /// <summary>
            /// The mouse is inside <see cref="JobButton"/>
            /// </summary>
            Enter,

            /// <summary>
            /// The left mouse button is down.
            /// </summary>
            Down,

            /// <summary>
            /// The left mouse button is released.
            /// </summary>
            Up
        }

        /// <summary>
        /// Text and Caption both read and write this field; it is what OnPaint measures and draws.
        /// </summary>
        private string caption = "JobButton"; // the caption of the label 
        private bool selected; // the control is selected
        private bool leftBottomShadow; // draw a shadow on the left and the bottom of the control
        /// <summary>
        /// Foreground and background used by the unselected branch of OnPaint; the selected
        /// branches use ActiveForeColor for the text instead.
        /// </summary>
        private Color normalForeColor = Resources.ButtonForeground; // foreground color in normal state
        private Color normalBackColor = Resources.JobGroupBackgroundColor; // background color in normal state
        private Color activeForeColor = Resources.HighlightColor; // foreground color in active state
        private Color disabledForeColor = Resources.JobGroupBackgroundColor; // foreground color in disabled state
        private Color mouseOverColor = Resources.HighlightColor; // foreground color when mouse is over the control
        private string hotKey = string.Empty; // the hotkey of the button 

        // Shadows
        protected int shadowAlphaSteps = 16; // the amount of transparency per shadow step
        /// <summary>
        /// With the defaults, drawLeftBottomShadow starts from an alpha of 5 × 16 = 80 and draws
        /// five rings.
        /// </summary>
        protected int shadowWidth = 5; // the width of the shadow
        protected Color shadowColor = Color.Black; // the color of the shadow
        /// <summary>
        /// Starts as Leave, the first enum value; the handlers below set only Down and Up, and
        /// OnPaint treats every state other than Down alike.
        /// </summary>
        protected MouseStates mouseState; //specifies the current mouse state

        #endregion
        #region Constructors

        public JobButton()
        {
            InitializeComponent();            
        }

        #endregion
        #region Events

        /// <summary>
        /// Paints the button
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {           
            // Runs Paint subscribers first, so everything drawn below lands on top of their
            // output.
            base.OnPaint(e);
            Color penColor = Resources.ButtonForeground;
            // Inner rectangle left after Padding; with the designer defaults of 180x60 and padding
            // 10, 5, 0, 5 it is x 10, y 5, 170 wide and 50 high.
            Rectangle area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
            SizeF stringSize;
            Rectangle textAreaInner;

            // A pressed button takes priority over selection: it gets the feedback fill and white
            // text, and none of the side shadow lines drawn in the other branches.
            if (mouseState == MouseStates.Down)
            {
                penColor = Color.White;
                using (Brush clearBrush = new SolidBrush(Resources.FeedbackColor))
                {
                    e.Graphics.FillRectangle(clearBrush, area);
                }                
            }
            else if (selected && DrawGradientOnSelected)
            {
                drawRightShadowLine(e.Graphics);
                penColor = ActiveForeColor;
                // Fills the area with a horizontal gradient from GradientStart to GradientEnd.
                using (LinearGradientBrush clearBrush = new LinearGradientBrush(new Rectangle(Padding.Left, Top + Padding.Top, Width - Padding.Left, Height - Padding.Top - Padding.Bottom), Resources.JobButton.GradientStart, Resources.JobButton.GradientEnd, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(clearBrush, area);
                }
            }
            else if (selected)
            {
                drawRightShadowLine(e.Graphics);
                penColor = ActiveForeColor;
                using (Brush clearBrush = new SolidBrush(NormalSelectedBackColor))
                {
                    e.Graphics.FillRectangle(clearBrush, area);
                }
            }
            else
            {
                // Unselected: normal colours, with the optional side shadows drawn after the fill
                // so they sit on top of it.
                penColor = NormalForeColor;
                using (Brush clearBrush = new SolidBrush(normalBackColor))
                {
                    e.Graphics.FillRectangle(clearBrush, area);
                }

                if (RightShadow)
                {
                    drawRightShadowLine(e.Graphics);
                }

                if (LeftShadow)
                {
                    drawLeftShadowLine(e.Graphics);
                }
            }

            // Drawn whatever the state and after the background, so the rounded shadow is not
            // covered by the fill.
            if (leftBottomShadow)
            {
                drawLeftBottomShadow(e);
            }

            stringSize = e.Graphics.MeasureString(Caption, Font);
            // The text box starts 22 pixels right of the left padding and is centred vertically on
            // the measured height. Example on a 180x60 button with padding 10: a caption measuring
            // 140x26 fits the box width, so half the height, 13, is used, giving x 32, y 17, width 148
            // and height 43. A caption measuring 250 wide does not fit, so the full 26 is used,
            // giving y 4 and height 56, room for a second wrapped line.
            textAreaInner = new Rectangle(22 + Padding.Left, (Height / 2) - (int)(stringSize.Height / (stringSize.Width < Width - 22 - Padding.Left ? 2f : 1f)), Width - 22 - Padding.Left, (Height / 2) + (int)(stringSize.Height / (stringSize.Width < Width - 22 - Padding.Left ? 2f : 1f)));
            // WordBreak wraps long captions inside the rectangle; NoPadding stops TextRenderer
            // adding its own side margins.
            TextRenderer.DrawText(e.Graphics, Caption, Font, textAreaInner, penColor, TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);

            // The beam is drawn last, at the top right inside the right padding and at the top
            // padding. BeamColor starts as an empty Color with zero alpha, so no beam shows until
            // it is set.
            using (SolidBrush cbrush = new SolidBrush(BeamColor))
            {
                e.Graphics.FillRectangle(cbrush, new Rectangle(Width - Resources.JobButton.BeamSize.Width - Padding.Right, Padding.Top, Resources.JobButton.BeamSize.Width, Resources.JobButton.BeamSize.Height));
            }
        }

        private void drawRightShadowLine(Graphics gr)
        {
            // The previous smoothing mode is saved and restored at the end so later drawing is not
            // anti-aliased by this call.
            SmoothingMode mode = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            gr.InterpolationMode = InterpolationMode.NearestNeighbor;

            // Four one-pixel lines fade inward from the right edge of the control: alpha 64,
            // 48, 32, then 16.
            int colorValue = Math.Min(255, 4 * 16);
            for (int i = 0; i < 4; i++)
            {
                using (Pen cpen = new Pen(Color.FromArgb(Math.Max(0, colorValue - 16 * i), Resources.PanelShadow.ShadowColor)))
                {
                    gr.DrawLine(cpen, Width - i, 0, Width - i, Height);
                }
            }
            gr.SmoothingMode = mode;
        }

        private void drawLeftShadowLine(Graphics gr)
        {
            SmoothingMode mode = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            gr.InterpolationMode = InterpolationMode.NearestNeighbor;

            int colorValue = Math.Min(255, 4 * 16);
            for (int i = 0; i < 4; i++)
            {
                using (Pen cpen = new Pen(Color.FromArgb(Math.Max(0, colorValue - 16 * i), Resources.PanelShadow.ShadowColor)))
                {
                    // Same fade as the right shadow, but from x 0 to x 3, darkest at the left
                    // edge.
                    gr.DrawLine(cpen, i, 0, i, Height);
                }
            }
            gr.SmoothingMode = mode;
        }

        private void drawLeftBottomShadow(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // With the defaults alphaStep is 80, and ring i uses 80 − 16 × i: 64, 48, 32, 16 and 0
            // for i = 1 to 5, so the outermost ring is fully transparent.
            int alphaStep = Math.Min(255, shadowWidth * shadowAlphaSteps);

            for (int i = 1; i < shadowWidth + 1; i++)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    using (Pen shadowPen = new Pen(Color.FromArgb(Math.Max(0, alphaStep - (shadowAlphaSteps * i)), shadowColor)))
                    {
                        // left bottom line
                        e.Graphics.DrawLine(shadowPen, Right - Padding.Right - 1 + (i / 2), Height - Padding.Bottom + i - 1, Padding.Left + 1, Height - Padding.Bottom + i - 1);

                        // Quarter arc of radius i centred at the area's bottom-left corner,
                        // sweeping from 90° to 180° to round the join between the bottom and left
                        // lines.
                        e.Graphics.DrawArc(shadowPen, Padding.Left - i, (Height - Padding.Bottom) - i - 1, 2 * i, 2 * i, 90, 90);

                        // left line
                        e.Graphics.DrawLine(shadowPen, Padding.Left - i, Height - Padding.Bottom - 2, Padding.Left - i, Padding.Top + i);
                    }
                }
            }
            // Leaves smoothing off rather than restoring the earlier mode, so the caption and beam
            // that follow are drawn without anti-aliasing.
            e.Graphics.SmoothingMode = SmoothingMode.None;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the caption of the button.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {

            get
            {
                return Caption;
            }
            set
            {
                // Text is a view of Caption; only this setter repaints, so setting Caption alone
                // shows on the next paint.
                Caption = value;
                Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the caption of the button.
        /// </summary>
        public string Caption
        {
            set
            {
                caption = value;
            }
            get
            {
                return caption;
            }
        }

        /// <summary>
        /// Gets or sets the normal foreground color of the associated control. 
        /// </summary>        
        public Color NormalForeColor
        {
            set
            {
                normalForeColor = value;
            }
            get
            {
                return normalForeColor;
            }
        }

        /// <summary>
        /// Gets or sets the selected normal back color. 
        /// </summary>        
        public Color NormalSelectedBackColor
        {
            // Fill for a selected button when DrawGradientOnSelected is false; left unset, it is
            // an empty Color with zero alpha.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the normal background color of the associated control. 
        /// </summary>
        public Color NormalBackColor
        {
            set
            {
                normalBackColor = value;
            }
            get
            {
                return normalBackColor;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of the associated control when it is selected.
        /// </summary>
        public Color ActiveForeColor
        {
            set
            {
                activeForeColor = value;
            }
            get
            {
                return activeForeColor;
            }
        }

        /// <summary>
        /// Gets or sets the  disabled foreground color of the associated control.
        /// </summary>
        public Color DisabledForeColor
        {
            set
            {
                disabledForeColor = value;
            }
            get
            {
                return disabledForeColor;
            }
    }

        /// <summary>
        /// Gets or sets the  mouse moved over color of the associated control.
        /// </summary>
        public Color MouseOverColor
        {
            set
            {
                mouseOverColor = value;
            }
            get
            {
                return mouseOverColor;
            }
        }

        /// <summary>
        /// Gets or sets the color of the beam, if this jobButton is selected, transparency is used
        /// </summary>
        public Color TransparentBeamColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the beam, usually inherited from jobgroup Foreground color
        /// </summary>
        public Color BeamColor { get; set; }


        /// <summary>
        /// Sets or gets if the button is selected or not
        /// </summary>
        public bool Selected
        {
            set
            {
                selected = value;
                // Refresh repaints synchronously, so the selection change is visible before the
                // setter returns.
                Refresh();
            }
            get
            {
                return selected;
            }
        }

        /// <summary>
        /// Draw a 'shadow' of the center at the left side of the control.
        /// </summary>
        public bool LeftShadow
        {
            set;
            get;
        }

        /// <summary>
        /// Draw a 'shadow' of the center at the right side of the control.
        /// </summary>
        public bool RightShadow
        {            
            set;
            get;
        }

        /// <summary>
        /// Gets or sets the hot key of the control.
        /// </summary>
        public string HotKey
        {
            set
            {
                hotKey = value;
            }
            get
            {
                return hotKey;
            }
        }

        /// <summary>
        /// Draw a 'shadow' of the center at the left and bottom side of the control.
        /// </summary>
        public bool LeftBottomShadow
        {
            set
            {
                leftBottomShadow = value;
                // Switching this on turns LeftShadow off, so the plain left lines and the rounded
                // shadow's left edge do not both draw; switching it off leaves LeftShadow false.
                if (leftBottomShadow)
                {
                    LeftShadow = false;
                }
            }
            get
            {
                return leftBottomShadow;
            }
        }

        /// <summary>
        /// Chooses, for a selected button, between the gradient fill and NormalSelectedBackColor.
        /// </summary>
        public bool DrawGradientOnSelected { get; set; }

        #endregion

        private void JobButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button sets Down, since e.Button is not checked; the repaint shows the
            // feedback fill straight away.
            mouseState = MouseStates.Down;
            Refresh();
        }

        private void JobButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Up paints like the normal or selected state again, as OnPaint only tests for Down.
            mouseState = MouseStates.Up;
            Refresh();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Specifing whether or not managed resources should be 
        /// disposed or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // JobButton
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "JobButton";
            this.Padding = new Padding(10, 5, 0, 5);
            this.Size = new Size(180, 60);
            this.MouseDown += new MouseEventHandler(this.JobButton_MouseDown);
            this.MouseUp += new MouseEventHandler(this.JobButton_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
