/*
 * A UserControl base that turns on double buffering before the designer code runs, so derived
 * controls paint through an off-screen buffer and flicker less.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Pelretro.ScanTools.Controls
{
    /// <summary>
    /// This call is based on .Net's UserControl, but has the <see cref="DoubleBuffered"/> 
    /// property set to true, in order to reduce flicker.
    /// </summary>
    public class DoubleBufferedUserControl : UserControl
    {        
        public DoubleBufferedUserControl()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Specifing whether or not managed resources should be 
        /// disposed or not.</param>
        protected override void Dispose(bool disposing)
        {            
            // The components container is created in InitializeComponent, so it is disposed here
            // only on explicit disposal, before the base control cleans up.
            if (disposing && components != null) components.Dispose();
            base.Dispose( disposing );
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
            components = new Container();            
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;            
        }

        #endregion
    }
}
