/*
 * Label used as a dialog title bar. It sizes itself to a background image and keeps its text
 * left-aligned behind a fixed 8-pixel left padding. It hides its layout properties from the
 * designer and from direct assignment. Text writes are routed through SetText so they can come
 * from any thread, and the background image created in the constructor is released in Dispose.
 */
namespace Pelretro.ScanTools.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    public class DialogHeader : Label
    {
        public DialogHeader()
        {
            InitializeComponent();

            // The control owns this bitmap and disposes it in Dispose; its dimensions set the
            // control's size on the next line.
            imgBackground = SafeBitmap.NewBitmap(ImageResources.bgDialogHeader, true);

            // These values are assigned through base because the Size, Padding and Margin members
            // declared below expose only getters.
            base.Size = new Size(imgBackground.Width, imgBackground.Height);
            base.Padding = new Padding(8, 0, 0, 0);
            base.Margin = new Padding(0, 0, 0, 0);
            base.TextAlign = ContentAlignment.MiddleLeft;
            BackgroundImage = imgBackground;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the background bitmap created in the constructor, but only on an explicit
            // dispose and not from a finalizer pass.
            if (disposing && imgBackground != null)
            {
                imgBackground.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Update the Text for the current Control
        /// </summary>
        private delegate void SetTextCallBack(string Text);

        public bool Localizable
        {
            // The value is only stored; nothing in this class reads it.
            get { return localizable; }
            set { localizable = value; }
        }

        private bool localizable;
        private Image imgBackground;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Off the UI thread, Invoke re-enters SetText on the control's thread and blocks until it
        /// returns; on that thread the text is assigned directly.
        /// </summary>
        private void SetText(string Text)
        {
            if (this.InvokeRequired)
            {
                SetTextCallBack p = new SetTextCallBack(SetText);
                this.Invoke(p, new object[] { Text });
            }
            else
            {
                base.Text = Text;
            }
        }
        /// <summary>
        /// This hides Label.Text, so writes through a DialogHeader reference go through SetText,
        /// while writes through a Label or Control reference bypass it.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set { SetText(value); }
        }

        /// <summary>
        /// Eigenschaft ausblenden, weil keine Textanpassung m鰃lich
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
        }

        /// <summary>
        /// Eigenschaft ausblenden, weil nicht ver鋘dbar
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        new public Padding Padding
        {
            // With only a getter, assigning Padding through a DialogHeader reference does not
            // compile, so it keeps the 8-pixel left padding set in the constructor.
            get
            {
                return base.Padding;
            }
        }

        /// <summary>
        /// Eigenschaft ausblenden, weil nicht ver鋘dbar
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        new public Padding Margin
        {
            // The margin stays the zero margin set in the constructor, because this member offers
            // no setter.
            get
            {
                return base.Margin;
            }
        }

        /// <summary>
        /// Eigenschaft ausblenden, weil nicht ver鋘dbar
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        new public Size Size
        {
            // Callers cannot resize through this member, so the size stays that of the background
            // image.
            get
            {
                return base.Size;
            }
        }

        private void InitializeComponent()
        {
        }
    }
}
