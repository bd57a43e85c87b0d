using System;

namespace Pelretro.ScanTools
{
    /// <summary>A column of a table description.</summary>
    [Serializable]
    public class FieldDescription
    {
        public string Name { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public int Length { get; set; }
        public bool NotNull { get; set; }
        public int SubType { get; set; }
        public string DefaultValue { get; set; } = string.Empty;
        public string CharacterSet { get; set; } = string.Empty;
        public int Scale { get; set; }
    }

    /// <summary>A foreign key from Table.TableField to TargetTable.TargetField.</summary>
    [Serializable]
    public class ForeignKeyDescription
    {
        public string Name { get; set; } = string.Empty;
        public string Table { get; set; } = string.Empty;
        public string TableField { get; set; } = string.Empty;
        public string TargetTable { get; set; } = string.Empty;
        public string TargetField { get; set; } = string.Empty;
        public string DeletionRule { get; set; } = string.Empty;
        public string UpdateRule { get; set; } = string.Empty;
    }

    /// <summary>An external function declaration (Code is its DECLARE EXTERNAL FUNCTION text).</summary>
    [Serializable]
    public class UDFDescription
    {
        public string Name { get; set; } = string.Empty;
        public string Code { get; set; } = string.Empty;
    }

    /// <summary>A generator that numbers Table.Field.</summary>
    [Serializable]
    public class GeneratorDescription
    {
        public string Name { get; set; } = string.Empty;
        public string Table { get; set; } = string.Empty;
        public string Field { get; set; } = string.Empty;
    }

    /// <summary>A stored procedure (Code is its body).</summary>
    [Serializable]
    public class ProcedureDescription
    {
        public string Name { get; set; } = string.Empty;
        public string Code { get; set; } = string.Empty;
    }
}
