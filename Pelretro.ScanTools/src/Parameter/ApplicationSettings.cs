using System;

namespace Pelretro.ScanTools.Parameter
{
    /// <summary>
    /// The keys of {&lt;Application&gt;.System}.ini in the settings folder: a machine GUID (a new
    /// one for each fresh file), the language sign and the settings files changed (comma list).
    /// </summary>
    public class ApplicationSettings
    {
        public ParamList ParamList { get; } = new ParamList()
        {
            new ParamDef("Application", "GUID", Guid.NewGuid().ToString(), false, ParamDef.ParamTypes.String, null),
            new ParamDef("Application", "Language", Pelretro.Translation.Language.Default.Sign, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Application", "SettingsFilesChanged", string.Empty, false, ParamDef.ParamTypes.String, null),
        };
    }
}
