/*
 * Describes one configuration parameter: its section, name, current value, default value, type
 * tag, read-only flag, value filter and optional validation delegate. ParamSystemType maps each
 * ParamTypes tag to the CLR type its value is stored as. ParamValueString uses that map to write a
 * value as INI text, and getValFromString uses it to turn INI text back into a typed value. A
 * value loaded as a string stays a string until GetParamValueFromString converts it using another
 * ParamDef's type. Colors are written as Windows color names or "$BBGGRR" text, which
 * GetColorValue reads back into a Color.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Pelretro.Messaging;

using System.Runtime.Serialization;
using System.Diagnostics;
using System.Drawing;


namespace Pelretro.ScanTools
{
    /// <summary>
    /// The KnownType entries list the concrete types that may sit in the object-typed value fields
    /// when a serializer handles this class; the debugger shows an instance as "[section]name =
    /// value (default)".
    /// </summary>
    [Serializable]
    [KnownType(typeof(Color))]
    [KnownType(typeof(Size))]
    [KnownType(typeof(Point))]
    [KnownType(typeof(Rectangle))]
    [KnownType(typeof(Font))]
    [KnownType(typeof(FontStyle))]
    [KnownType(typeof(GraphicsUnit))]
    [KnownType(typeof(List<string>))]
    [KnownType(typeof(List<Int16>))]
    [KnownType(typeof(List<Int32>))]
    [KnownType(typeof(List<Int64>))]
    [KnownType(typeof(PrinterSettingsParamType))]
    [DebuggerDisplay("[{" + nameof(sectionName) + ",nq}]{" + nameof(paramName) + ",nq} = {" + nameof(paramValue) + "} ({" + nameof(defaultValue) + "})")]
    public class ParamDef
    {




        /// <summary>
        /// Marked NonSerialized, so after binary deserialization this is null and Validate returns
        /// true until a delegate is assigned again.
        /// </summary>
        [NonSerialized()]
        private Func<
            ParamList,
            ParamDef,
            MessagingClient.LoggingDelegate,
            bool
            > validationDelegate;

        /// <summary>
        /// Every declared ParamTypes member has an entry in ParamSystemType, so null comes back
        /// only for an integer cast to ParamTypes outside those members.
        /// </summary>
        public static Type GetParamSystemType(ParamDef.ParamTypes paramType)
        {
            if (!ParamSystemType.ContainsKey(paramType))
            {
                return null;
            }

            return ParamSystemType[paramType];
        }

        /// <summary>
        /// Parameter value, returned as string. Handles special char conversions (e.g. colors)
        /// </summary>
        public string ParamValueString
        {
            get
            {
                // A null value is written as an empty string.
                if (ParamValue == null)
                {
                    return "";
                }
                // The indexer throws KeyNotFoundException for a tag missing from the map. Nullable
                // types are unwrapped so that, for example, NullableBoolean is written like
                // Boolean and NullableFloat (stored as Double?) like Double.
                System.Type type = ParamSystemType[ParamType];
                Type underlyingType = System.Nullable.GetUnderlyingType(type);
                if (null != underlyingType)
                {
                    type = underlyingType;
                }

                if (ParamSystemType.ContainsKey(ParamType)
                    && string.Equals(typeof(bool).ToString(), type.ToString()))
                {
                    // Written as "0" or "1"; when read back, only the exact text "0" becomes
                    // false.
                    return ((bool)ParamValue) == false ? "0" : "1";
                }

                if (ParamSystemType.ContainsKey(ParamType)
                    && (string.Equals(typeof(double).ToString(), type.ToString())
                        || string.Equals(typeof(float).ToString(), type.ToString())
                        )
                    )
                {
                    // Invariant culture keeps the decimal point as '.', so 1.5 is written as "1.5"
                    // on any locale, matching the invariant parse in getValFromString.
                    return Convert.ToString(ParamValue, CultureInfo.InvariantCulture);
                }

                if ((ParamSystemType.ContainsKey(ParamType))
                    && (string.Equals(typeof(Color).ToString(), type.ToString())))
                {
                    Color clrParam = (Color)ParamValue;
                    // A color found in Resources.WindowsColor is written under the WindowsColors
                    // name at the same index, which depends on the array and the enum being in the
                    // same order.
                    int iColorIdx = Array.IndexOf(Resources.WindowsColor, clrParam);
                    if (-1 != iColorIdx)
                    {
                        return Enum.GetNames(typeof(Resources.WindowsColors))[iColorIdx];
                    }
                    else
                    {
                        // Alpha is dropped and the bytes are written blue first: R=0x12, G=0x34,
                        // B=0x56 gives "$563412", which GetColorValue turns back into the same
                        // RGB.
                        return String.Format("${0:X2}{1:X2}{2:X2}", clrParam.B, clrParam.G, clrParam.R);
                    }
                }

                if ((ParamSystemType.ContainsKey(ParamType))
                    && string.Equals(typeof(List<string>).ToString(), type.ToString()))
                {
                    // Items are joined with commas and the trailing comma is cut off. On reading,
                    // the text is split on commas with empty entries removed, so empty items and
                    // commas inside an item do not survive a round trip.
                    string ParamValueString = string.Empty;
                    foreach (string s in ((List<string>)paramValue))
                    {
                        ParamValueString += String.Format("{0}{1}", s, ",");
                    }


                    if (0 < ParamValueString.Length)
                    {
                        ParamValueString = ParamValueString.Substring(0, ParamValueString.LastIndexOf(","));
                    }
                    return ParamValueString;
                }


                // All other types, such as integers, strings, Guid and Font, are written with
                // their own ToString.
                return ParamValue.ToString();
            }

        }

        public ParamDef Clone()
        {
            // The copy constructor does not copy validationDelegate, so the clone starts with no
            // validation delegate.
            return new ParamDef(this, null, null);
        }

        /// <summary>
        /// Only List&lt;string&gt; and the Int16, Int32 and Int64 lists are copied element by
        /// element into new lists; any other value, including reference types such as Font or
        /// PrinterSettingsParamType, is returned as the same instance.
        /// </summary>
        public static object CloneValue(object paramValue)
        {
            if (paramValue is List<string>)
            {
                List<string> srcList = (List<string>)paramValue;
                List<string> newlist = new List<string>();
                foreach (string item in srcList)
                {
                    newlist.Add(item);
                }
                return newlist;
            }
            if (paramValue is List<Int16>)
            {
                List<Int16> srcList = (List<Int16>)paramValue;
                List<Int16> newlist = new List<Int16>();
                foreach (Int16 item in srcList)
                {
                    newlist.Add(item);
                }
                return newlist;
            }
            if (paramValue is List<Int32>)
            {
                List<Int32> srcList = (List<Int32>)paramValue;
                List<Int32> newlist = new List<Int32>();
                foreach (Int32 item in srcList)
                {
                    newlist.Add(item);
                }
                return newlist;
            }
            if (paramValue is List<Int64>)
            {
                List<Int64> srcList = (List<Int64>)paramValue;
                List<Int64> newlist = new List<Int64>();
                foreach (Int64 item in srcList)
                {
                    newlist.Add(item);
                }
                return newlist;
            }
            return paramValue;
        }

        /// <summary>
        /// Names of the Application section and of its ConfigType and Version entries.
        /// </summary>
        public struct DefaultNames
        {
            public struct SectionNames
            {
                public const string Application = "Application";
            }
            public struct ParamNames
            {
                public struct Application
                {
                    public const string ConfigType = "ConfigType";
                    public const string Version = "Version";

                }
            }
        }

        /// <summary>
        /// The nullable tags start at 1000, keeping them apart from the plain tags, which take
        /// sequential values from 0.
        /// </summary>
        public enum ParamTypes
        {
            None,
            Int16,
            Int32,
            Int64,
            Character,
            String,
            Boolean,
            Color,
            Font,
            File,
            Folder,
            StringList,
            IPAddress,
            Double,
            Float,
            FunctionKey,
            Version,
            DBPath,
            ShortTimeString,
            LongTimeString,
            PrinterSettings,
            Guid,
            RULEBASE,
            REPORT,
            REQUEST,
            DBREQUEST,
            WEBREQUEST,
            RULES,
            LocalScannerID,
            ScannerProfile,
            BARCODE,
            BARCODE2D,
            COLORTOBW,
            FILEEXPORT,
            DBEXPORT,
            SCAN,
            VKeyModifier,
            PrinterSettingsLink,
            NullableInt16 = 1000,
            NullableInt32 = 1001,
            NullableInt64 = 1002,
            NullableCharacter = 1003,
            NullableBoolean = 1004,
            NullableColor = 1005,
            NullableFloat = 1006,
            NullableLocalScannerID = 1007,
        }

        /// <summary>
        /// Maps each tag to its storage type; many tags are plain strings. Note that Float maps to
        /// Single but NullableFloat maps to Double?, so a NullableFloat value is parsed and
        /// formatted as a double.
        /// </summary>
        public static readonly Dictionary<ParamTypes, Type> ParamSystemType = new Dictionary<ParamTypes, Type>()
        {
            { ParamTypes.None, typeof(String) },
            { ParamTypes.Int16, typeof(Int16)},
            { ParamTypes.Int32, typeof(Int32)},
            { ParamTypes.Int64, typeof(Int64)},
            { ParamTypes.Character, typeof(Char)},
            { ParamTypes.String, typeof(String)},
            { ParamTypes.Boolean, typeof(Boolean)},
            { ParamTypes.Color, typeof(Color)},
            { ParamTypes.Font, typeof(Font)},
            { ParamTypes.File,  typeof(String)},
            { ParamTypes.Folder,  typeof(String)},
            { ParamTypes.StringList, typeof(List<string>)},
            { ParamTypes.IPAddress, typeof(String)},
            { ParamTypes.Double,  typeof(Double)},
            { ParamTypes.Float,  typeof(Single)},
            { ParamTypes.FunctionKey, typeof(String)},
            { ParamTypes.Version, typeof(String) },
            { ParamTypes.DBPath, typeof(String) },
            { ParamTypes.ShortTimeString, typeof(String) },
            { ParamTypes.LongTimeString, typeof(String) },
            { ParamTypes.PrinterSettings, typeof(PrinterSettingsParamType)},
            { ParamTypes.Guid, typeof(System.Guid) },
            { ParamTypes.RULEBASE, typeof(String) },
            { ParamTypes.REPORT, typeof(String) },
            { ParamTypes.REQUEST, typeof(String) },
            { ParamTypes.DBREQUEST, typeof(String) },
            { ParamTypes.WEBREQUEST, typeof(String) },
            { ParamTypes.RULES, typeof(String) },
            { ParamTypes.LocalScannerID, typeof(Int32) },
            { ParamTypes.ScannerProfile, typeof(String) },
            { ParamTypes.BARCODE, typeof(String) },
            { ParamTypes.BARCODE2D, typeof(String) },
            { ParamTypes.COLORTOBW, typeof(String) },
            { ParamTypes.FILEEXPORT, typeof(String) },
            { ParamTypes.DBEXPORT, typeof(String) },
            { ParamTypes.SCAN, typeof(String) },
            { ParamTypes.VKeyModifier, typeof(Int16) },
            { ParamTypes.PrinterSettingsLink, typeof(String) },
            { ParamTypes.NullableInt16, typeof(Int16?)},
            { ParamTypes.NullableInt32, typeof(Int32?)},
            { ParamTypes.NullableInt64, typeof(Int64?)},
            { ParamTypes.NullableCharacter, typeof(Char?)},
            { ParamTypes.NullableBoolean, typeof(Boolean?)},
            { ParamTypes.NullableColor, typeof(Color?)},
            { ParamTypes.NullableFloat, typeof(Double?)},
            { ParamTypes.NullableLocalScannerID, typeof(Int32?)},
        };

        /// <summary>
        /// The current value starts as a copy of the default, so changing a list held in ParamValue
        /// does not change the list held in DefaultValue.
        /// </summary>
        public ParamDef(string SectionName, string ParamName, object DefaultValue,
            bool ReadOnly = false, ParamTypes ParamType = ParamTypes.String, Object[] ValueFilter = null)
        {
            sectionName = SectionName;
            paramName = ParamName;
            paramValue = CloneValue(DefaultValue);
            defaultValue = DefaultValue;
            readOnly = ReadOnly;
            paramType = ParamType;
            valueFilter = ValueFilter;
        }
        /// <summary>
        /// Es handelt sich nicht um einen einfachen Clone Konstruktor! Bei gesetzten optionalen Parametern wird der paramValue ggf. überschrieben!
        /// </summary>
        public ParamDef(ParamDef source,
            string newName = null, object newValue = null)
        {
            // Every field except the validation delegate is taken from source, and the value is
            // copied through CloneValue.
            sectionName = source.SectionName;
            paramName = source.ParamName;
            paramValue = CloneValue(source.ParamValue);
            defaultValue = source.DefaultValue;
            readOnly = source.ReadOnly;
            paramType = source.ParamType;
            valueFilter = source.ValueFilter;

            if (newName != null)
            {
                paramName = newName;
            }

            // A null newValue means keep the copied value, so this constructor cannot clear the
            // value. A non-null newValue is stored as given, without CloneValue, so a list passed
            // in is shared with the caller.
            if (newValue != null)
            {
                ParamValue = newValue;
            }
        }

        public const string CountParamName = "Count";
        private string sectionName = string.Empty;
        public string SectionName
        {
            get { return sectionName; }
        }

        private string paramName = string.Empty;
        public string ParamName
        {
            get { return paramName; }
        }

        private object paramValue;
        public object ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }



        /// <summary>
        /// Returns the parameter value converted from its string form
        /// to the type of the given parameter definition.
        /// </summary>
        /// <param name="defaultParamDef"></param>
        public object GetParamValueFromString(ParamDef defaultParamDef)
        {
            // Only a stored string is converted, and only when the target type is not string. The
            // target type comes from defaultParamDef.ParamType, not from this instance's own
            // paramType, and parse failures fall back to defaultParamDef.DefaultValue.
            if (paramValue == null) return null;
            if (paramValue.GetType().Equals(typeof(string))
                && !GetParamSystemType(defaultParamDef.ParamType).Equals(typeof(string)))
            {
                return getValFromString((string)paramValue, defaultParamDef);
            }
            return paramValue;
        }


        private object defaultValue;

        public object DefaultValue
        {
            get { return defaultValue; }
        }
        /// <summary>
        /// Parameter is read only?
        /// </summary>
        private bool readOnly = false;
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }


        /// <summary>
        /// Valid input filtering of a paramater
        /// </summary>
        private Object[] valueFilter = null;
        public Object[] ValueFilter
        {
            get { return valueFilter; }
            set { valueFilter = value; }
        }

        private ParamTypes paramType = ParamTypes.String;
        public ParamTypes ParamType
        {
            get { return paramType; }
            set { paramType = value; }
        }

        public Func<
            ParamList,
            ParamDef,
            MessagingClient.LoggingDelegate,
            bool
            > ValidationDelegate
        {
            get { return validationDelegate; }
            set { validationDelegate = value; }
        }

        public bool Validate(
            ParamList ParamList,
            MessagingClient.LoggingDelegate LogDelegate
            )
        {
            // With no delegate set, every value counts as valid.
            return (validationDelegate != null) ? validationDelegate(ParamList, this, LogDelegate) : true;
        }

        /// <summary>
        /// Accepts "$BBGGRR", "$AABBGGRR", "0x" followed by hex, or a WindowsColors name matched
        /// without regard to case. Any other text falls back to DefaultValue as an ARGB int. The
        /// "$" form expects the sign first and at least six hex digits after it.
        /// </summary>
        public System.Drawing.Color GetColorValue(string ColorValue, int DefaultValue)
        {
            System.Drawing.Color clr = System.Drawing.Color.FromArgb(DefaultValue);
            int iColor = clr.ToArgb();
            int A = 0, R = 0, G = 0, B = 0;
            int iOffset = 1;
            if (-1 != ColorValue.IndexOf("$"))
            {
                // convert string in form("$BBGGRR") or ("$AABBGGRR") to a color
                if (ColorValue.Length == 9)
                {
                    // A nine-character "$" value carries alpha in its first two hex digits, which
                    // moves the color digits two places on.
                    iOffset += 2;
                    int.TryParse(ColorValue.Substring(1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out A);
                }
                // A channel that fails TryParse stays 0. The first pair read goes into R and ends
                // up in the lowest byte, which Color.FromArgb treats as blue, so "$563412" builds
                // 0x00123456 and gives R=0x12, G=0x34, B=0x56.
                int.TryParse(ColorValue.Substring(iOffset + 0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out R);
                int.TryParse(ColorValue.Substring(iOffset + 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out G);
                int.TryParse(ColorValue.Substring(iOffset + 4, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out B);
                iColor = (A << 24) + (B << 16) + (G << 8) + R;
            }
            else if (String.Compare(ColorValue, 0, "0x", 0, 2, true) == 0)
            {
                // convert string in form("0xAABBGGRR")(ALPHA) to an integer
                int.TryParse(ColorValue.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iColor);
            }
            else if (!String.IsNullOrEmpty(Enum.GetNames(typeof(Resources.WindowsColors)).FirstOrDefault(
                                delegate (string Value) { return (String.Compare(Value, ColorValue, true) == 0); })))
            {
                // convert string in form ("Blue")(COLOR) to an integer
                iColor = Resources.WindowsColor[(int)Enum.Parse(typeof(Resources.WindowsColors), ColorValue, true)].ToArgb();
            }
            else
            {
                // use default as last resort...
                iColor = DefaultValue;
            }
            // Values below 1<<24 have no alpha byte and are made opaque; for example, 0x00123456
            // becomes 0xFF123456.
            if (iColor < (1 << 24))
            {
                // add opaque alpha if missing - iColor does not contain alpha information
                iColor |= unchecked((int)0xFF000000);
            }
            else
            {
                // invert alpha value: Windows alpha 0 (zero, invisible) -> Drawing.Color alpha 255 (opaque)
                A = (Byte)(255 ^ (iColor >> 24));
                iColor += (Byte)(255 ^ (iColor >> 24)) << 24;
            }
            clr = System.Drawing.Color.FromArgb(iColor);

            return clr;
        }



        #region Convert string from inifile to values

        /// <summary>
        /// The text is trimmed first, and the target is chosen by the type's full name. The integer
        /// types are parsed with the current culture, while Single and Double use the invariant
        /// culture. Parse failures return defaultValue unchanged, which need not be of the target
        /// type.
        /// </summary>
        private object getValFromString(string value, Type targetType, object defaultValue)
        {
            value = value.Trim();
            switch (targetType.ToString())
            {
                case "System.Int16":
                    {
                        Int16 retValue;
                        if (!Int16.TryParse(value, out retValue)) return defaultValue;
                        return retValue;
                    }
                case "System.Int32":
                    {
                        Int32 retValue;
                        if (!Int32.TryParse(value, out retValue)) return defaultValue;
                        return retValue;
                    }
                case "System.Int64":
                    {
                        Int64 retValue;
                        if (!Int64.TryParse(value, out retValue)) return defaultValue;
                        return retValue;
                    }
                case "System.Char":
                    {
                        Char retValue;
                        if (!Char.TryParse(value, out retValue)) return defaultValue;

                        return retValue;
                    }
                case "System.Boolean":
                    {
                        // Any text other than exactly "0", including "false" or an empty string,
                        // gives true.
                        return !(value.Equals("0"));
                    }
                case "System.Drawing.Color":
                    {
                        // The cast requires defaultValue to be a boxed int here; a Color default
                        // would throw InvalidCastException.
                        return GetColorValue(value, (int)defaultValue);
                    }
                case "System.Collections.Generic.List`1[System.String]":
                    {
                        return new List<string>(value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    }

                case "System.Single":
                    {
                        float retValue;
                        if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out retValue)) return defaultValue;
                        return retValue;
                    }
                case "System.Double":
                    {
                        Double retValue;
                        if (!Double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out retValue)) return defaultValue;
                        return retValue;
                    }
                case "Pelretro.ScanTools.PrinterSettingsParamType":
                    {
                        // Empty text gives null instead of a PrinterSettingsParamType.
                        return value.Length > 0 ? new PrinterSettingsParamType(value) : null;
                    }
                case "System.Guid":
                    {
                        // Unlike the TryParse cases, malformed text throws FormatException here
                        // instead of returning the default.
                        return new Guid(value);
                    }

                case "System.String":
                default:
                    {
                        return value;
                    }
            }
        }

        /// <summary>
        /// Nullable target types are unwrapped before parsing, so a NullableInt32 value is parsed
        /// as Int32; an unmapped tag gives null.
        /// </summary>
        private object getValFromString(string value, ParamDef paramDef)
        {
            object retVal = null;
            if (ParamSystemType.ContainsKey(paramDef.ParamType))
            {
                Type targetType = ParamSystemType[paramDef.ParamType];
                Type underlyingType = System.Nullable.GetUnderlyingType(targetType);
                retVal =
                    (null != underlyingType) ?
                    getValFromString(value, underlyingType, paramDef.DefaultValue) :
                    getValFromString(value, targetType, paramDef.DefaultValue);
            }
            return retVal;
        }

        #endregion


    }
}
