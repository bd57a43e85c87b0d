using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Pelretro
{
    /// <summary>
    /// Images of ImageResources.resx (embedded as Pelretro.ImageResources.resources).
    /// </summary>
    public class ImageResources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Pelretro.ImageResources", typeof(ImageResources).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static Bitmap Pelretro
        {
            get { return (Bitmap)ResourceManager.GetObject("Pelretro", Culture); }
        }
    }
}
