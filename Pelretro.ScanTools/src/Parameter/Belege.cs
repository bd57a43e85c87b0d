namespace Pelretro.ScanTools.Parameter
{
    /// <summary>
    /// The keys of Belege.ini: Forms.Count first (BelegeIni reads it by index 0), then the keys of
    /// one form section Form_{0} with the defaults BelegeXml.FormDescription has. Each access
    /// gives a fresh list, since BelegeIni changes the values it takes from it.
    /// </summary>
    public class Belege
    {
        public static ParamList ParamList => new ParamList()
        {
            new ParamDef("Forms", "Count", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Form_{0}", "Caption", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "Name", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "Pages", 2, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Form_{0}", "Mask", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "FormIDPosition", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Form_{0}", "PageOrder", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "BarcodeDialogs", false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("Form_{0}", "BarcodeBackSides", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Form_{0}", "Barcode.DialogMask", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "UseLastBC.Enable", false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("Form_{0}", "UseLastBarcodeID", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Form_{0}", "Priority.Enable", true, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("Form_{0}", "Priority.Rank", 0, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Form_{0}", "ColorToBWIni", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "Rules", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "ExportFlag", -1, false, ParamDef.ParamTypes.Int32, null),
            new ParamDef("Form_{0}", "FromFormID", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "ToFormID", string.Empty, false, ParamDef.ParamTypes.String, null),
            new ParamDef("Form_{0}", "SplitOrder.Enable", true, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("Form_{0}", "EvaluatePDF417", false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("Form_{0}", "PDF417HasPriority", false, false, ParamDef.ParamTypes.Boolean, null),
            new ParamDef("Form_{0}", "MultiPDFWriteTiffOnLastExportOnly", false, false, ParamDef.ParamTypes.Boolean, null),
        };
    }
}
