namespace Pelretro.ScanTools.Parameter
{
    /// <summary>The keys of a report ini: its fields ({n}.Sign, {n}.Caption, {n}.Length).</summary>
    public class Report
    {
        public ParamList ParamList { get; } = new ParamList()
        {
            new ParamDef("Fields", "Count", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Fields", "{0}.Sign", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Fields", "{0}.Caption", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Fields", "{0}.Length", 12, false, ParamDef.ParamTypes.Int32, null),
        };
    }
}
