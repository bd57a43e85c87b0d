using System.Drawing;
using System.Globalization;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// Images of the ScanTools' controls (ImageResources.resx, embedded as
    /// Pelretro.ScanTools.ImageResources.resources). The art is a blank placeholder of the size the
    /// control shows; OnScreenKeyboard looks its keyboard_*/numericKeyPad_* images up by name.
    /// </summary>
    public class ImageResources
    {
        private static System.Resources.ResourceManager resourceMan;

        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Pelretro.ScanTools.ImageResources", typeof(ImageResources).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static Bitmap baseCheckBox
        {
            get { return (Bitmap)ResourceManager.GetObject("baseCheckBox", Culture); }
        }

        public static Bitmap bgDialogHeader
        {
            get { return (Bitmap)ResourceManager.GetObject("bgDialogHeader", Culture); }
        }

        public static Bitmap bgImageSplash
        {
            get { return (Bitmap)ResourceManager.GetObject("bgImageSplash", Culture); }
        }

        public static Bitmap buttonClick
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonClick", Culture); }
        }

        public static Bitmap buttonEnter
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonEnter", Culture); }
        }

        public static Bitmap buttonLeave
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonLeave", Culture); }
        }

        public static Bitmap keyboard_de_CAPS
        {
            get { return (Bitmap)ResourceManager.GetObject("keyboard_de_CAPS", Culture); }
        }
    }
}
