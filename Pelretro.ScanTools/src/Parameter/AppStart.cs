namespace Pelretro.ScanTools.Parameter
{
    /// <summary>The keys of AppStart.ini: the folders kept at start ({n}.FolderName).</summary>
    public class AppStart
    {
        public ParamList ParamList { get; } = new ParamList()
        {
            new ParamDef("KeepFolder", "Count", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("KeepFolder", "{0}.FolderName", string.Empty, false, ParamDef.ParamTypes.String, null),
        };
    }
}
