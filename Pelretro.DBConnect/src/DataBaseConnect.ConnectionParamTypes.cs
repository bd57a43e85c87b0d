/*
 * Builds the table of connection-string keys a DatabaseConnection accepts, chosen by its
 * connection type and, for ODBC and OLE DB, by the driver or provider name.
 * SetDataBaseConnectionParamTypes empties the shared _DataBaseConnectionParamTypes list and adds
 * two entries that every type gets. It records that count in DatabaseConnectionDefaultParamCount,
 * then appends the set for the current _ConnectionType. Each entry pairs one or more key names
 * with a data type, a default value and a ParamTypes tag, which is either None or one of the
 * common settings such as server, database, user, password, port or pool sizes. The method reads
 * _ConnectionType, ODBC_Driver and OleDB_Provider, so these must hold their final values before it
 * is called, or the list will not match them.
 */
using Pelretro.Messaging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;


namespace Pelretro.DBConnect
{
    public partial class DataBaseConnect : IDisposable
    {
        #region DatabaseConnection class

        public partial class DatabaseConnection:IDisposable
        {
            /// <summary>
            /// Rebuilds the existing list in place rather than creating a new one, so any reference
            /// already taken to _DataBaseConnectionParamTypes sees the new entries. Calling it
            /// again after the connection type or driver name changes replaces the old set instead
            /// of adding to it.
            /// </summary>
            private void SetDataBaseConnectionParamTypes()
            {
                // Clearing first is what stops repeated calls from piling up entries; without it
                // each call would append the common pair and the type-specific set once more.
                _DataBaseConnectionParamTypes.Clear();
                // These two entries are added for every connection type, and they carry the
                // Polling and Schema tags rather than None. Because they come straight after the
                // clear, they always sit at indexes 0 and 1.
                _DataBaseConnectionParamTypes.AddRange(new[]{
                new ConnectionParamType("Polling", ConnectionParamType.DataTypes.Int32, 0, ConnectionParamType.ParamTypes.Polling),
                new ConnectionParamType("Schema", ConnectionParamType.DataTypes.String, 0, ConnectionParamType.ParamTypes.Schema),
                });



                // Taken right after the common pair, so the value is 2 for every type, and entries
                // from index 2 onward are the type-specific ones. For example, Firebird ends with
                // 25 entries, 23 of them specific, while MsSQLServer, MySQL and Oracle add
                // nothing, so their total equals this count.
                DatabaseConnectionDefaultParamCount = _DataBaseConnectionParamTypes.Count;

                // Selects the key set by _ConnectionType. There is no default branch, so a value
                // not listed here leaves only the two common entries, the same result as the
                // MsSQLServer, MySQL and Oracle branches.
                switch (_ConnectionType)
                {

                // The Firebird label has an empty body and falls through to the Interbase label,
                // so both types receive the identical list below.
                case DatabaseConnectionTypeInt.Firebird:
                case DatabaseConnectionTypeInt.Interbase:

                // Names are given either as a single string or as a one-element string array, and
                // both forms add exactly one entry. Data Source carries the Server tag, Initial
                // Catalog the Database tag, User ID and Password their own tags, and Port Number
                // the Port tag with a default of 3050. Max Pool Size and Min Pool Size default to
                // 100 and 0.
                _DataBaseConnectionParamTypes.AddRange(new[]{
                new ConnectionParamType(new []{"Character Set"}, ConnectionParamType.DataTypes.String, "NONE", ConnectionParamType.ParamTypes.None),

                new ConnectionParamType(new []{"Connection Timeout"}, ConnectionParamType.DataTypes.Int32, 15, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType(new []{"Connection Lifetime"}, ConnectionParamType.DataTypes.Int32, 0, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType(new []{"Client Library"}, ConnectionParamType.DataTypes.String, "fbembed", ConnectionParamType.ParamTypes.None),

                new ConnectionParamType("Context Connection", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType(new []{"Data Source"}, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Server),

                new ConnectionParamType("Cache Pages", ConnectionParamType.DataTypes.Int32, 0, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType("Dialect", ConnectionParamType.DataTypes.Int32, 3, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType("Enlist", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType("Fetch Size", ConnectionParamType.DataTypes.Int32, 200, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType(new []{"Initial Catalog"}, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Database),

                new ConnectionParamType("Isolation Level", ConnectionParamType.DataTypes.String, "ReadCommitted", ConnectionParamType.ParamTypes.None),

                new ConnectionParamType("Max Pool Size", ConnectionParamType.DataTypes.Int32, 100, ConnectionParamType.ParamTypes.MaxPoolSize),

                new ConnectionParamType("Min Pool Size", ConnectionParamType.DataTypes.Int32, 0, ConnectionParamType.ParamTypes.MinPoolSize),

                new ConnectionParamType("No DB Triggers", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType("Packet Size", ConnectionParamType.DataTypes.Int32, 8192, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType(new []{"Password"}, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Password),

                new ConnectionParamType(new []{"Port Number"}, ConnectionParamType.DataTypes.Int32, 3050, ConnectionParamType.ParamTypes.Port),

                new ConnectionParamType("Pooling", ConnectionParamType.DataTypes.Boolean, true, ConnectionParamType.ParamTypes.Pooling),

                new ConnectionParamType("Records Affected", ConnectionParamType.DataTypes.Boolean, true, ConnectionParamType.ParamTypes.None),

                new ConnectionParamType("Role Name", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Role),

                new ConnectionParamType("Server Type", ConnectionParamType.DataTypes.String, "Default", ConnectionParamType.ParamTypes.None),

                new ConnectionParamType(new []{"User ID"}, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Username),
                });

                // Ends the shared Firebird and Interbase branch; the ODBC branch below picks its
                // keys from the driver name instead of the type alone.
                break;
                // ODBC keys depend on the driver, so this branch tests ODBC_Driver with three
                // separate if statements, not an else-if chain. A driver name matching none of
                // them adds nothing beyond the common two. A name containing two of the tested
                // substrings gets both sets appended, including a second DRIVER entry.
                case DatabaseConnectionTypeInt.ODBC:

                    // The match upper-cases the driver name and looks for a substring, so
                    // FIREBIRD/INTERBASE anywhere in the name, in any letter case, qualifies.
                    // ODBC_Driver must not be null when the type is ODBC, because ToUpper is
                    // called on it directly.
                    if (ODBC_Driver.ToUpper().Contains("FIREBIRD/INTERBASE"))
                    {
                        // Several keys here are two-element name arrays, such as USER with UID and
                        // PASSWORD with PWD, and each pair forms one entry with one tag. DSN is
                        // tagged Server and DBNAME/DATABASE is tagged Database, so for this driver
                        // the data source name stands for the server setting.
                        _DataBaseConnectionParamTypes.AddRange(new[]{
                            new ConnectionParamType(new []{ "USER", "UID" }, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Username),
                            new ConnectionParamType(new []{ "PASSWORD", "PWD" }, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Password),
                            new ConnectionParamType("ROLE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Role),
                            new ConnectionParamType("DSN", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Server),
                            new ConnectionParamType("DRIVER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType(new []{ "DBNAME", "DATABASE" }, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Database),
                            new ConnectionParamType("CLIENT", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType(new []{ "CHARSET", "CHARACTERSET" }, ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("READONLY", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("NOWAIT", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("DIALECT", ConnectionParamType.DataTypes.Int32, 3, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("QUOTED", ConnectionParamType.DataTypes.Boolean, true, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("SENSITIVE", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("AUTOQUOTED", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FILEDSN", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("SAVEDSN", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                        });


                    }

                    // Checked independently of the Firebird test above, with the same upper-case
                    // substring rule, so it runs even when that test already matched.
                    if (ODBC_Driver.ToUpper().Contains("ORACLE"))
                    {

                        // Unlike the Firebird ODBC set, DSN is tagged Database here and SERVER
                        // carries the Server tag, so the same key name maps to a different setting
                        // depending on the driver. Most entries use BooleanShort with an
                        // empty-string default, and only FBS, FRC, FDL and TSZ are Int32. Every
                        // key is a single name, with no alias arrays.
                        _DataBaseConnectionParamTypes.AddRange(new[]{
                            new ConnectionParamType("DSN", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Database),
                            new ConnectionParamType("DRIVER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("PWD", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Password),
                            new ConnectionParamType("DBQ", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("SERVER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Server),
                            new ConnectionParamType("UID", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Username),
                            new ConnectionParamType("DBA", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("APA", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("RST", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("QTO", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("CSR", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("BNF", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("DRH", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("BAM", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FBS", ConnectionParamType.DataTypes.Int32, 60000, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FEN", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FRC", ConnectionParamType.DataTypes.Int32, 10, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FDL", ConnectionParamType.DataTypes.Int32, 10, ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("LOB", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("MTS", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FWC", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("EXC", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("XSM", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("MDI", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("DPM", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("BTD", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("NUM", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("ODA", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("STE", ConnectionParamType.DataTypes.BooleanShort, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("TSZ", ConnectionParamType.DataTypes.Int32, 8192, ConnectionParamType.ParamTypes.None),

                        });


                    }

                    // Third independent driver test, again an upper-cased substring match,
                    // appended after any Firebird or Oracle entries already added above.
                    if (ODBC_Driver.ToUpper().Contains("POSTGRESQL"))
                    {

                        // All keys here are typed String with empty defaults except PORT, which is
                        // Int32 with 5432. Only ROLE, DATABASE, PWD, PORT, SERVER and UID carry a
                        // role tag, and the rest are tagged None. Unlike the Oracle set, DSN does
                        // not appear here, so the database comes only from DATABASE.
                        _DataBaseConnectionParamTypes.AddRange(new[]{
                            new ConnectionParamType("ROLE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Role),
                            new ConnectionParamType("DATABASE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Database),
                            new ConnectionParamType("DRIVER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("PWD", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Password),
                            new ConnectionParamType("PORT", ConnectionParamType.DataTypes.Int32, 5432, ConnectionParamType.ParamTypes.Port),
                            new ConnectionParamType("SERVER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Server),
                            new ConnectionParamType("UID", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Username),
                            new ConnectionParamType("DEBUG", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FETCH", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("SOCKET", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("READONLY", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("COMMLOG", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("PROTOCOL", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("OPTIMIZER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("KSQO", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("CONNSETTINGS", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("UNIQUEINDEX", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("UNKNOWNSIZES", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("UNKNOWNASLONGVARCHAR", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("CANCELASFREESTMT", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("USEDECLAREFETCH", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("TEXTASLONGVARCHAR", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("BOOLASCHAR", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("MAXVARCHARSIZE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("MAXLONGVARCHARSIZE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("FAKEOIDINDEX", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("SHOWOIDCOLUMN", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("ROWVERSIONING", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("SHOWSYSTEMTABLES", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("PARSE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("EXTRASYSTABLEPREFIXES", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("DISALLOWPREMATURE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("UPDATABLECURSORS", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("LFCONVERSION", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("TRUEISMINUS1", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("BI", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("BYTEAASLONGVARBINARY", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("USESERVERSIDEPREPARE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("LOWERCASEIDENTIFIER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("SSLMODE", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("AB", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("CX", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("GSSAUTHUSEGSS", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("XAOPT", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            
                        });
                    }


                    // Ends the ODBC branch; whichever driver sets matched have been appended by
                    // now, in the fixed order Firebird, Oracle, PostgreSQL.
                    break;
                // OLE DB keys depend on OleDB_Provider, which, like ODBC_Driver, is upper-cased
                // before the test and so must be non-null for this type.
                case DatabaseConnectionTypeInt.OLEDB:


                    // Only a provider name containing MICROSOFT.JET.OLEDB.4.0, in any letter case,
                    // adds keys; any other provider leaves just the two common entries.
                    if (OleDB_Provider.ToUpper().Contains("MICROSOFT.JET.OLEDB.4.0"))
                    {
                        // Data Source is tagged Database here rather than Server, and no entry in
                        // this set carries the Server tag. The Extended Properties default is
                        // itself a semicolon-separated value, so one entry holds two settings in a
                        // single string.
                        _DataBaseConnectionParamTypes.AddRange(new[]{
                            new ConnectionParamType("PROVIDER", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                            new ConnectionParamType("Data Source", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Database),
                            new ConnectionParamType("User ID", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Username),
                            new ConnectionParamType("Password", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Password),
                            new ConnectionParamType("Extended Properties", ConnectionParamType.DataTypes.String, "Excel 8.0;HDR=Yes", ConnectionParamType.ParamTypes.None),
                        });


                    }
                    


                    // Ends the OLE DB branch, which adds either the five Jet entries or nothing.
                    break;
                // The native PostgreSQL type is separate from the ODBC PostgreSQL driver set above
                // and uses its own key names, such as Server, Port and User ID instead of SERVER,
                // PORT and UID.
                case DatabaseConnectionTypeInt.PostgreSQL:
                    // Defaults differ from the Firebird set: MaxPoolSize 20 and MinPoolSize 1
                    // against 100 and 0, and Connection Lifetime 15 against 0. Sslmode is the one
                    // entry typed DataTypes.Sslmode, and its default is the enum value
                    // ConnectionParamType.Sslmode.Disable rather than a string or number.
                    _DataBaseConnectionParamTypes.AddRange(new[]{
                        new ConnectionParamType("ApplicationName", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("CommandTimeout", ConnectionParamType.DataTypes.Int32, 20, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Compatibility", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Connection Lifetime", ConnectionParamType.DataTypes.Int32, 15, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Database", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Database),
                        new ConnectionParamType("Integrated Security", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("MaxPoolSize", ConnectionParamType.DataTypes.Int32, 20, ConnectionParamType.ParamTypes.MaxPoolSize),
                        new ConnectionParamType("MinPoolSize", ConnectionParamType.DataTypes.Int32, 1, ConnectionParamType.ParamTypes.MinPoolSize),
                        new ConnectionParamType("Password", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Password),
                        new ConnectionParamType("Pooling", ConnectionParamType.DataTypes.Boolean, true, ConnectionParamType.ParamTypes.Pooling),
                        new ConnectionParamType("Port", ConnectionParamType.DataTypes.Int32, 5432, ConnectionParamType.ParamTypes.Port),
                        new ConnectionParamType("PreloadReader", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Protocol", ConnectionParamType.DataTypes.Int32, 2, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("SearchPath", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Server", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Server),
                        new ConnectionParamType("SSL", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Sslmode", ConnectionParamType.DataTypes.Sslmode, ConnectionParamType.Sslmode.Disable, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("SyncNotification", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Timeout", ConnectionParamType.DataTypes.Int32, 15, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("Use Extended Types", ConnectionParamType.DataTypes.Boolean, false, ConnectionParamType.ParamTypes.None),
                        new ConnectionParamType("User ID", ConnectionParamType.DataTypes.String, "", ConnectionParamType.ParamTypes.Username),
                        
                    });

                    // After this branch the list holds 2 + 21 = 23 entries, with the pool settings
                    // tagged MaxPoolSize, MinPoolSize and Pooling.
                    break;
                // MsSQLServer adds no keys, so it ends with only Polling and Schema and a count of
                // 2.
                case DatabaseConnectionTypeInt.MsSQLServer:
                    break;

                // MySQL likewise adds nothing beyond the common pair.
                case DatabaseConnectionTypeInt.MySQL:
                    break;

                // Oracle as a direct connection type adds nothing either; the Oracle key set above
                // applies only through the ODBC branch when the driver name matches.
                case DatabaseConnectionTypeInt.Oracle:
                    break;
                }

            }

        }

        #endregion DatabaseConnection class
     } // close class
   }
