/*
 * Shows a keyboard as a background image chosen from ImageResources by keyboard type, UI language
 * and caps state, and sizes the control to that image. Until KeyBoardType is assigned, the
 * designer's keyboard_de_CAPS image at 820x205 is shown, even though the field defaults to
 * Numeric.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Pelretro.ScanTools.Controls
{
    /// <summary>
    /// The OnScreenKeyBoard provides a visual keyboard which might get handy on 
    /// kiosk-systems.
    /// </summary>
    public class OnScreenKeyboard : UserControl
    {
        public enum KeyboardTypes
        {
            AlphaNumeric, Numeric
        }

        private int[] columnOffset = { 58, 73, 88, 73, 58 };

        public OnScreenKeyboard()
        {
            InitializeComponent();            
        }

        #region properties        

        public OnScreenKeyboard.KeyboardTypes KeyBoardType
        {
            get
            {
                return keyBoardType;
            }
            set
            {
                keyBoardType = value;

                // The image key follows the current thread's UI culture, read at the moment this
                // setter runs.
                CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

                string imageResourceKey = string.Empty;

                switch (keyBoardType)
                {
                    case KeyboardTypes.AlphaNumeric:
                        // For example a UI culture with language code de and caps on gives
                        // keyboard_de_CAPS; the Numeric case below gives numericKeyPad_de and
                        // ignores caps.
                        imageResourceKey = string.Format("keyboard_{0}", culture.TwoLetterISOLanguageName) + (capsLock ? "_CAPS" : string.Empty);
                        break;
                    case KeyboardTypes.Numeric:
                        imageResourceKey = string.Format("numericKeyPad_{0}", culture.TwoLetterISOLanguageName);
                        break;

                }


                System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(ImageResources));
                
                // An image must exist for every key that can be built; GetObject returns null for
                // an unknown key and the next line then throws.
                BackgroundImage = (Image)manager.GetObject(imageResourceKey);
                // The control takes the image's exact size, so layout around it must allow for it.
                Size = new Size(BackgroundImage.Width, BackgroundImage.Height);
            }
        }
        private KeyboardTypes keyBoardType = KeyboardTypes.Numeric;

        public bool CapsLock
        {
            get
            {
                return capsLock;
            }
            set
            {
                // Only stored; the caps suffix is read when KeyBoardType is set, so a change shows
                // after KeyBoardType is assigned again.
                capsLock = value;
            }
        }
        private bool capsLock = true;

        #endregion

        private void OnScreenKeyboard_MouseDown(object sender, MouseEventArgs e)
        {
            int row = Math.Min((e.Y / (Height / 5)) + 1, columnOffset.Length);
            int col = (e.X - columnOffset[row - 1]);
    
            if (0 <= col)
            {
                col = (col / (Width / 18));
            }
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
            // OnScreenKeyboard
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImage = ImageResources.keyboard_de_CAPS;
            this.Name = "OnScreenKeyboard";
            this.Size = new Size(820, 205);
            this.MouseDown += new MouseEventHandler(this.OnScreenKeyboard_MouseDown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
