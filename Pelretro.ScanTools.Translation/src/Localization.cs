namespace Pelretro.ScanTools
{
    /// <summary>
    /// The ScanTools' texts: the core translations (TCORE) through Pelretro.Localization, which
    /// asks the registered translation providers first.
    /// </summary>
    public static class Localization
    {
        public static string GetString(string ResourceName)
        {
            return Pelretro.Localization.GetString(ResourceName);
        }
    }
}
