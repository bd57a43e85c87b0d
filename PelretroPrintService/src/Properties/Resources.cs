namespace Pelretro.PrintService.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The program's images (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Pelretro.PrintService.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap standard => (Bitmap)ResourceManager.GetObject("standard");

        internal static Bitmap error => (Bitmap)ResourceManager.GetObject("error");

        internal static Bitmap pelretro => (Bitmap)ResourceManager.GetObject("pelretro");

        internal static Bitmap close => (Bitmap)ResourceManager.GetObject("close");
    }
}
