namespace Pelretro.ScanTools.Parameter
{
    /// <summary>The keys of the KVTG user ini: one entry per user ({n}.Username ...).</summary>
    public class KVTGUser
    {
        public ParamList ParamList { get; } = new ParamList()
        {
            new ParamDef("KVTGUser", "Count", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("KVTGUser", "{0}.Enable", false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("KVTGUser", "{0}.Username", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("KVTGUser", "{0}.Password", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("KVTGUser", "{0}.JksPin", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("KVTGUser", "{0}.CheckCertificate.Enable", false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("KVTGUser", "{0}.CheckCertificate.BestBefore", 0, false, ParamDef.ParamTypes.Int32, null),
        };
    }
}
