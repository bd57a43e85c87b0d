/*
 * Describes one database connection parameter: its accepted names, a DataTypes tag, a default,
 * optional min and max bounds, a ParamTypes role and a current value. The static ParamSystemType
 * table links each DataTypes tag to the CLR type its value is held as. GetParamSystemType looks a
 * tag up in that table, and ParamValueString uses it to turn the stored object into
 * connection-string text. Names and default are fixed by the constructor, while the value, bounds
 * and both tags can be changed later through setters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Pelretro.DBConnect
{
    /// <summary>
    ///     Haelt die Informationen die für freinen Connection Parameter erforderlich ist
    /// </summary>
    public class ConnectionParamType
    {
        //-------------------------------------
        public enum DataTypes
        {
            /// <summary>
            /// Every member has an entry in ParamSystemType. None, File, Folder, IPAddress and both
            /// time-string kinds are all held as plain strings.
            /// </summary>
            None,
            Int32,
            Int64,
            Character,
            String,
            Boolean,
            File,
            Folder,
            StringList,
            IPAddress,
            Double,
            Float,
            ShortTimeString,
            LongTimeString,
            BooleanYN,
            BooleanYN10,
            BooleanYNSSPI,
            FilePermission,
            TransactionBinding,
            Sslmode,
            BooleanShort
        }

        //-------------------------------------
        public enum ParamTypes
        {
            /// <summary>
            /// The role tag is passed to the constructor and is None if omitted; ParamValueString
            /// does not look at it.
            /// </summary>
            None,
            Server,
            Database,
            Port,
            PortAlias,
            Role,
            Username,
            Password,
            Pooling,
            MinPoolSize,
            MaxPoolSize,
            Polling,
            Schema
        }

        //-------------------------------------
        public enum BooleanYN
        {
            /// <summary>
            /// ParamValueString writes values of this and the following enums by member name, so
            /// BooleanYN.Yes becomes "Yes", not its number 2.
            /// </summary>
            True = 0,
            False = 1,
            Yes = 2,
            No = 3
        }

        //-------------------------------------
        public enum BooleanYN10
        {
            True = 0,
            False = 1,
            Yes = 2,
            No = 3,
            One = 4,
            Sero = 5
        }

        //-------------------------------------
        public enum BooleanYNSSPI
        {
            True = 0,
            False = 1,
            Yes = 2,
            No = 3,
            SSPI = 4
        }

        //-------------------------------------
        public enum BooleanShort
        {
            T,
            F
        }

        //-------------------------------------
        public enum Sslmode
        {
            Prefer,
            Require,
            Allow,
            Disable
        }

        //-------------------------------------
        public enum FilePermission
        {
            ReadOnly,
            ReadWrite
        }

        //-------------------------------------
        public enum TransactionBinding
        {
            ImplicitUnbind,
            ExplicitUnbind
        }


        //-------------------------------------
        //Zuordnung des System Types für den dazugehörigen Parameter
        public static readonly Dictionary<DataTypes, Type> ParamSystemType =
            new Dictionary<DataTypes, Type>
            {
                {DataTypes.None, typeof(string)},
                {DataTypes.Int32, typeof(int)},
                {DataTypes.Int64, typeof(long)},
                {DataTypes.Character, typeof(char)},
                {DataTypes.String, typeof(string)},
                {DataTypes.Boolean, typeof(bool)},
                {DataTypes.File, typeof(string)},
                {DataTypes.Folder, typeof(string)},
                {DataTypes.StringList, typeof(List<string>)},
                {DataTypes.IPAddress, typeof(string)},
                {DataTypes.Double, typeof(double)},
                {DataTypes.Float, typeof(float)},
                {DataTypes.ShortTimeString, typeof(string)},
                {DataTypes.LongTimeString, typeof(string)},
                {DataTypes.BooleanYN, typeof(BooleanYN)},
                {DataTypes.BooleanYN10, typeof(BooleanYN10)},
                {DataTypes.BooleanYNSSPI, typeof(BooleanYNSSPI)},
                {DataTypes.FilePermission, typeof(FilePermission)},
                {DataTypes.TransactionBinding, typeof(TransactionBinding)},
                {DataTypes.Sslmode, typeof(Sslmode)},
                {DataTypes.BooleanShort, typeof(BooleanShort)}
            };

        //-------------------------------------
        public static Type GetParamSystemType(DataTypes paramType)
        {
            // Returns null instead of throwing when the tag has no entry, so callers must check
            // the result; with the current table every DataTypes member is found.
            if (!ParamSystemType.ContainsKey(paramType))
                return null;

            return ParamSystemType[paramType];
        }

        //-------------------------------------
        public string ParamValueString
        {
            get
            {
                // The paramValue field starts as null and is not filled from DefaultValue, so an
                // unset value gives an empty string.
                if (ParamValue == null)
                    return "";

                // The indexer is used directly here, so DataType must have an entry in the table
                // or the lookup throws.
                var sysType = ParamSystemType[DataType];
                //Ist der Wert Nullable dann muss der zugrundeliegende Typ geholt werden
                var underlyingType = Nullable.GetUnderlyingType(sysType);
                // A Nullable<T> entry is compared by its inner type, so bool? would be treated as
                // System.Boolean below.
                if (null != underlyingType)
                    sysType = underlyingType;

                // Types are matched by their full name text. A bool is written as "1" or "0", and
                // ParamValue must really be a bool or the cast throws.
                if (ParamSystemType.ContainsKey(DataType) && string.Equals("System.Boolean", sysType.ToString()))
                {
                    if (!(bool) ParamValue)
                        return "0";
                    return "1";
                }

                //Punkt als Dezimaltrennszeichen
                if (ParamSystemType.ContainsKey(DataType) && (string.Equals("System.Double", sysType.ToString())
                                                              || string.Equals("System.Single", sysType.ToString())))
                {
                    // Invariant culture keeps a dot as decimal separator, so 1.5 is written "1.5"
                    // even under a German culture that would give "1,5".
                    return ((IFormattable) ParamValue).ToString(null, CultureInfo.InvariantCulture);
                }

                // Matches the full type name of List<string>, so only the StringList tag reaches
                // this branch.
                if (ParamSystemType.ContainsKey(DataType) && string.Equals("System.Collections.Generic.List`1[System.String]", sysType.ToString()))
                {
                    var sListString = string.Empty;
                    foreach (var entry in (List<string>)paramValue)
                    {
                        // Every entry gets a trailing comma, so ["a","b"] builds "a,b,".
                        sListString += $"{entry}{","}";
                    }

                    // Cutting at the last comma drops only the final separator, giving "a,b". An
                    // empty list stays "", and a list holding one empty string also ends as "".
                    if (0 < sListString.Length)
                        sListString = sListString.Substring(0, sListString.LastIndexOf(","));

                    return sListString;
                }

                // Everything else, including strings, ints, longs, chars and the enum types, falls
                // through to plain ToString.
                return ParamValue.ToString();
            }
        }

        //-------------------------------------
        public ConnectionParamType(string ParamName, DataTypes DataType, object DefaultValue, ParamTypes ParamType = ParamTypes.None, object MinValue = null, object MaxValue = null) : this(new[] { ParamName }, DataType, DefaultValue, ParamType, MinValue, MaxValue)
        {
        }
        //-------------------------------------
        public ConnectionParamType(string[] ParamName, DataTypes DataType, object DefaultValue, ParamTypes ParamType = ParamTypes.None, object MinValue = null, object MaxValue = null)
        {
            // Copies the names into a new list, so later changes to the caller's array do not
            // reach Name, and a null array makes ToList throw. The single-name constructor wraps
            // its name in a one-element array and lands here.
            name = ParamName.ToList();
            dataType = DataType;
            defaultValue = DefaultValue;
            minValue = MinValue;
            maxValue = MaxValue;
            paramType = ParamType;
        }

        //-------------------------------------
        private List<string> name;
        private object paramValue;
        private object defaultValue;
        private object minValue;
        private object maxValue;
        private ParamTypes paramType;
        /// <summary>
        /// The String default is always replaced, since both constructors assign dataType.
        /// </summary>
        private DataTypes dataType = DataTypes.String;

        //-------------------------------------
        public List<string> Name
        {
            // Returns the internal list itself, so callers can add or remove names through it.
            get { return name; }
        }

        //-------------------------------------
        public object ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }

        //-------------------------------------
        public object DefaultValue
        {
            // Read-only after construction; nothing here copies it into ParamValue.
            get { return defaultValue; }
        }

        //-------------------------------------
        public DataTypes DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        //-------------------------------------
        public object MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        //-------------------------------------
        public object MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        //-------------------------------------
        public ParamTypes ParamType
        {
            get { return paramType; }
            set { paramType = value; }
        }

        //-------------------------------------
        public string GetFirstName()
        {
            // An empty name array passed to the constructor leaves Name empty, and then an empty
            // string comes back instead of an index error.
            if (Name.Count > 0)
                return Name[0];

            return "";
        }
    }
}
