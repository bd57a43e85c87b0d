/*
 * Shows a caption label that fills the whole header and paints inner shadows over it on chosen
 * sides through CoreLib. The shadow flags live in fields set by the constructor or the properties
 * and are read on every paint of the label, whose Paint handler is attached in OnLoad. Caption
 * changes may come from any thread and are marshalled onto the label's thread before it is
 * refreshed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.ScanTools.Controls
{
    /// <summary>
    /// Control that uses the <see cref="CoreLib"/>'s DrawControlInnerShadow
    /// method in order to draw a shadow on the inside of the control with the specified dimensions.
    /// </summary>
    public class ShadowedPanelHeader : UserControl
    {
        #region Private Declarations
        
        // whether a shadow should be drawn around the control or not        
        private bool leftShadow = true;
        private bool topShadow = true;
        private bool rightShadow = true;
        /// <summary>
        /// Left false, so by default only the top, left and right sides get a shadow.
        /// </summary>
        private bool bottomShadow;
        /// <summary>
        /// Created on first use by the CoreLib property.
        /// </summary>
        private CoreLib coreLib;
        /// <summary>
        /// Lets setCaption call itself back through Invoke on the label's thread.
        /// </summary>
        private delegate void setCaptionCallback(String Caption);

        #endregion

        #region Constructors

        public ShadowedPanelHeader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the label exists before the flags are set;
        /// BottomShadow is optional and defaults to false.
        /// </summary>
        public ShadowedPanelHeader(bool LeftShadow, bool TopShadow, bool RightShadow, bool BottomShadow = false)
            : this()
        {
            leftShadow = LeftShadow;
            topShadow = TopShadow;
            rightShadow = RightShadow;
            bottomShadow = BottomShadow;

        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The label covers the control, so the shadows are drawn in the label's own Paint;
            // they appear only after the control has loaded.
            caption.Paint += caption_Paint;            
        }

        #endregion

        private CoreLib CoreLib
        {
            get
            {
                if (coreLib == null)
                {
                    // Made once and reused for every paint.
                    coreLib = new CoreLib(null);
                }
                return coreLib;
            }
        }

        #region Public Properies

        /// <summary>
        /// Gets or sets whether a shadow should be drawn around the left side of the control.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]        
        public bool LeftShadow
        {
            // The shadow setters only store the flag; the change shows the next time the label
            // repaints.
            set
            {
                leftShadow = value;
            }
            get
            {
                return leftShadow;
            }
        }

        /// <summary>
        /// Gets or sets whether a shadow should be drawn around the top side of the control.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TopShadow
        {
            set
            {
                topShadow = value;
            }
            get
            {
                return topShadow;
            }
        }

        /// <summary>
        /// Gets or sets whether a shadow should be drawn around the right side of the control.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool RightShadow
        {
            set
            {
                rightShadow = value;
            }
            get
            {
                return rightShadow;
            }
        }

        /// <summary>
        /// Gets or sets whether a shadow should be drawn around the bottom side of the control.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool BottomShadow
        {
            set
            {
                bottomShadow = value;
            }
            get
            {
                return bottomShadow;
            }
        }

        #endregion

        #region Captino Properties and events

        /// <summary>
        /// inherits the Text property from the UserControl, in order to have a normal 'looking' control property
        /// </summary>
        public override string Text
        {
            get
            {
                return caption.Text;
            }
            // Routes through Caption so that writes from other threads are marshalled too.
            set
            {
                Caption = value;
            }
        }

        /// <summary>
        /// Gets or sets the Caption text. For the beginning, just use those properties to set the caption,
        /// however best is, to add a label control that interacts with your project. In that case, you have the chance
        /// to use external language files, instead of this properties.
        /// </summary>
        public string Caption
        {
            set
            {
                setCaption(value);
            }
            get
            {
                return caption.Text;
            }
        }

        private void setCaption(String Caption)
        {
            // Off the label's thread, Invoke runs setCaption again on that thread and blocks until
            // it returns; the second call takes the else branch.
            if (caption.InvokeRequired)
            {
                setCaptionCallback d = new setCaptionCallback(setCaption);
                caption.Invoke(d, new object[] { Caption });
            }
            else
            {
                caption.Text = Caption;
                // Refresh repaints at once, which also redraws the shadows over the new text.
                caption.Refresh();
            }

        }

        #endregion

        /// <summary>
        /// Draw the shadow over the label, since the label is fillin the non shaded area.
        /// </summary>
        private void caption_Paint(object sender, PaintEventArgs e)
        {
            // In the designer no CoreLib is created, and only the plain label is drawn.
            if (!DesignMode)
            {                
                // The flags are passed in the order top, left, bottom, right, not the order of the
                // properties.
                CoreLib.DrawControlInnerShadow(e.Graphics, topShadow, leftShadow, bottomShadow, rightShadow);
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Specifing whether or not managed resources should be 
        /// disposed or not.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) components.Dispose();
            base.Dispose( disposing );
        }

        #endregion

        #region Designer generated code

        private IContainer components;
        /// <summary>
        /// Docked to fill with 10 pixels of padding and middle-left text, so it is the surface the
        /// shadows are painted on.
        /// </summary>
        private Label caption;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.caption = new Label();
            this.SuspendLayout();
            // 
            // caption
            // 
            this.caption.Dock = DockStyle.Fill;
            this.caption.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.caption.Location = new Point(0, 0);
            this.caption.Name = "caption";
            this.caption.Padding = new Padding(10);
            this.caption.Size = new Size(300, 50);
            this.caption.TabIndex = 0;
            this.caption.Text = "shadowedPanelHeader";
            this.caption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ShadowedPanelHeader
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.caption);
            this.Name = "ShadowedPanelHeader";
            this.Size = new Size(300, 50);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
