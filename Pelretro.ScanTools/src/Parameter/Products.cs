namespace Pelretro.ScanTools.Parameter
{
    /// <summary>
    /// The keys of Products.ini: the mandatory and forbidden products ({n}.ProductName ...) and
    /// the system version, which ModuleConfig wants at least 9.0.1.1.
    /// </summary>
    public class Products
    {
        public enum Architectures
        {
            any,
            x86,
            x64
        }

        public ParamList ParamList { get; } = new ParamList()
        {
            new ParamDef("Version", "Version", "9.0.1.1", false, ParamDef.ParamTypes.String, null),
            new ParamDef("Version", "VersionDate", "2014-04-01T00:00:00", false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "Count", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Mandatory", "{0}.ProductName", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "{0}.Publisher", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "{0}.Version", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "{0}.PackageCode", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "{0}.ReleaseDate", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "{0}.ModuleVersion", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "{0}.Language", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Mandatory", "{0}.Architecture", Architectures.any.ToString(), false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "Count", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Forbidden", "{0}.ProductName", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "{0}.Publisher", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "{0}.Version", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "{0}.PackageCode", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "{0}.ReleaseDate", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "{0}.ModuleVersion", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "{0}.Language", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Forbidden", "{0}.Architecture", Architectures.any.ToString(), false, ParamDef.ParamTypes.String, null),
        };
    }
}
