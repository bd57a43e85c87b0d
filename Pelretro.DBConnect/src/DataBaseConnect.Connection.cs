/*
 * The body of DataBaseConnect, written from its callers (007 DbConnection, 007 DefaultsIni's
 * DatabaseDescription and the two partial files of 002): the logging delegate, CreateConnection
 * for one database of the ini's [Database] section ({n}.Type, {n}.Provider and the connection
 * parameters), and DatabaseConnection with its fields, Open and Dispose.
 */
using FirebirdSql.Data.FirebirdClient;
using Npgsql;
using Pelretro.Config;
using Pelretro.Messaging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;

namespace Pelretro.DBConnect
{
    public partial class DataBaseConnect : IDisposable
    {
        public delegate void LoggingDelegate(string text, MessagingTypes.ProtocolLevels level);

        public enum DatabaseConnectionTypeInt
        {
            Firebird,
            Interbase,
            ODBC,
            OLEDB,
            PostgreSQL,
            MsSQLServer,
            MySQL,
            Oracle
        }

        public struct DBFieldInt
        {
            public string Name;
            public string szFieldDataType;
            public DLLResources.DataType FieldDataType;
            public int Column_Size;
            public int Numeric_Precision;
            public int Numeric_Scale;
            public int Character_Maximum_Length;
        }

        private const string DatabaseSection = "Database";

        private readonly LoggingDelegate logging;
        private readonly int debugLevel;
        private readonly DLLResources.TimeUnit timeUnit;
        private readonly List<DatabaseConnection> connections = new List<DatabaseConnection>();

        public event DLLResources.DataBaseErrorEvent DataBaseError;

        public DataBaseConnect(LoggingDelegate Logging, int DebugLevel, DLLResources.TimeUnit TimeUnit)
        {
            logging = Logging;
            debugLevel = DebugLevel;
            timeUnit = TimeUnit;
        }

        /// <summary>
        /// The connection to database DatabaseNumber as the ini's [Database] section defines it,
        /// or null when {n}.Type is missing or names no engine this class can open, or a value
        /// does not fit its parameter.
        /// </summary>
        public DatabaseConnection CreateConnection(IniConfig Config, int DatabaseNumber, bool OpenConnection)
        {
            int type = Config == null ? -1 : Config.GetInt32ParamValue(DatabaseSection, DatabaseNumber + ".Type", -1);
            if (!Enum.IsDefined(typeof(DatabaseConnectionTypeInt), type))
            {
                log(string.Format("database #{0}: {1}.Type is not defined", DatabaseNumber, DatabaseNumber), MessagingTypes.ProtocolLevels.Errors);
                return null;
            }
            DatabaseConnectionTypeInt connectionType = (DatabaseConnectionTypeInt)type;
            switch (connectionType)
            {
                case DatabaseConnectionTypeInt.MsSQLServer:
                case DatabaseConnectionTypeInt.MySQL:
                case DatabaseConnectionTypeInt.Oracle:
                    log(string.Format("database #{0}: {1} ({2}) is not supported", DatabaseNumber, connectionType, DLLResources.ErrorCode.NotSupportedDBType), MessagingTypes.ProtocolLevels.Errors);
                    return null;
            }

            string provider = Config.GetStringParamValue(DatabaseSection, DatabaseNumber + ".Provider", "");
            DatabaseConnection connection = new DatabaseConnection(this, DatabaseNumber, connectionType, provider);
            if (!connection.ReadParams(Config))
                return null;
            try
            {
                connection.CreateDbConnection();
            }
            catch (Exception e)
            {
                dataBaseError(connection, e, DLLResources.ErrorCode.CreateConnection);
                return null;
            }
            connections.Add(connection);
            if (OpenConnection)
                connection.Open();
            return connection;
        }

        public void Dispose()
        {
            foreach (DatabaseConnection connection in connections.ToArray())
                connection.Dispose();
        }

        private void log(string text, MessagingTypes.ProtocolLevels level)
        {
            if (logging != null && (int)level <= debugLevel)
                logging(text, level);
        }

        private string elapsed(Stopwatch watch)
        {
            switch (timeUnit)
            {
                case DLLResources.TimeUnit.Seconds:
                    return watch.Elapsed.TotalSeconds.ToString("0.###", CultureInfo.InvariantCulture);
                case DLLResources.TimeUnit.Milliseconds:
                    return watch.Elapsed.TotalMilliseconds.ToString("0.###", CultureInfo.InvariantCulture);
                case DLLResources.TimeUnit.Microseconds:
                    return (watch.Elapsed.Ticks / 10).ToString(CultureInfo.InvariantCulture);
                default:
                    return watch.Elapsed.Ticks.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Logs an engine error with its code and general type, tells DataBaseError and returns
        /// ErrorCode.
        /// </summary>
        private DLLResources.ErrorCode dataBaseError(DatabaseConnection connection, Exception e, DLLResources.ErrorCode ErrorCode)
        {
            string dbErrorCode = "";
            if (e is FbException)
                dbErrorCode = ((FbException)e).ErrorCode.ToString(CultureInfo.InvariantCulture);
            else if (e is PostgresException)
                dbErrorCode = ((PostgresException)e).SqlState;
            else if (e is OdbcException && ((OdbcException)e).Errors.Count > 0)
                dbErrorCode = ((OdbcException)e).Errors[0].SQLState;
            else if (e is OleDbException)
                dbErrorCode = ((OleDbException)e).Errors.Count > 0 ? ((OleDbException)e).Errors[0].SQLState : ((OleDbException)e).ErrorCode.ToString(CultureInfo.InvariantCulture);

            DBErrorTypes generalType = connection.DatabaseType.HasValue ? new DBErrorDescriptionConverter(connection.DatabaseType.Value).GetErrorType(dbErrorCode) : DBErrorTypes.Unknown;
            log(string.Format("database #{0}: {1} [{2}, {3}]: {4}", connection.Number, ErrorCode, dbErrorCode, generalType, e.Message), MessagingTypes.ProtocolLevels.Errors);
            DataBaseError?.Invoke(this, new DLLResources.DataBaseErrorEventArgs(new List<DatabaseConnection> { connection }, dbErrorCode, ErrorCode, e.Message, generalType));
            return ErrorCode;
        }

        public partial class DatabaseConnection : IDisposable
        {
            private readonly DataBaseConnect owner;
            private DbConnection connection;

            internal DatabaseConnectionTypeInt _ConnectionType;
            internal string ODBC_Driver = "";
            internal string OleDB_Provider = "";
            internal List<ConnectionParamType> _DataBaseConnectionParamTypes = new List<ConnectionParamType>();
            internal int DatabaseConnectionDefaultParamCount;

            // column indexes of a schema table that SetDBDataType reads; -1 is no such column
            internal int IndexOfColumnName = -1;
            internal int IndexOfColumnDataType = -1;
            internal int IndexOfColumnSize = -1;
            internal int IndexOfNumericPrecision = -1;
            internal int IndexOfNumericScale = -1;
            internal int IndexOfCharacterMaximumLength = -1;

            internal DatabaseConnection(DataBaseConnect Owner, int Number, DatabaseConnectionTypeInt ConnectionType, string Provider)
            {
                owner = Owner;
                this.Number = Number;
                _ConnectionType = ConnectionType;
                if (ConnectionType == DatabaseConnectionTypeInt.ODBC)
                    ODBC_Driver = Provider;
                if (ConnectionType == DatabaseConnectionTypeInt.OLEDB)
                    OleDB_Provider = Provider;
                SetDataBaseConnectionParamTypes();
            }

            /// <summary>
            /// The number of the database in the ini's [Database] section.
            /// </summary>
            public int Number { get; private set; }

            /// <summary>
            /// The engine's connection; commands are made on it.
            /// </summary>
            public DbConnection Connection
            {
                get { return connection; }
            }

            /// <summary>
            /// The engine whose error codes DBErrorDescriptionConverter reads; null when it has none.
            /// </summary>
            internal DLLResources.DatabaseType? DatabaseType
            {
                get
                {
                    string driver = ODBC_Driver.ToUpper();
                    if (_ConnectionType == DatabaseConnectionTypeInt.Firebird || driver.Contains("FIREBIRD/INTERBASE"))
                        return DLLResources.DatabaseType.Firebird;
                    if (_ConnectionType == DatabaseConnectionTypeInt.Interbase)
                        return DLLResources.DatabaseType.Interbase;
                    if (_ConnectionType == DatabaseConnectionTypeInt.PostgreSQL || driver.Contains("POSTGRESQL"))
                        return DLLResources.DatabaseType.PostgreSQL;
                    return null;
                }
            }

            /// <summary>
            /// Sets each parameter from the ini: {n}.&lt;role&gt; (Server, Database, Port, Username,
            /// Password, Pooling, ...) first, then {n}.&lt;key&gt; under any of its names, else its
            /// default. An empty value counts as not given. False when a value does not fit.
            /// </summary>
            internal bool ReadParams(IniConfig Config)
            {
                foreach (ConnectionParamType param in _DataBaseConnectionParamTypes)
                {
                    string value = null;
                    if (param.ParamType != ConnectionParamType.ParamTypes.None)
                        value = iniValue(Config, param.ParamType.ToString());
                    for (int i = 0; value == null && i < param.Name.Count; i++)
                        value = iniValue(Config, param.Name[i]);
                    // the driver key takes the ODBC driver or OLE DB provider named in {n}.Provider
                    if (value == null && param.GetFirstName() == "DRIVER" && ODBC_Driver.Length > 0)
                        value = ODBC_Driver;
                    if (value == null && param.GetFirstName() == "PROVIDER" && OleDB_Provider.Length > 0)
                        value = OleDB_Provider;
                    try
                    {
                        param.ParamValue = value == null ? param.DefaultValue : parseParamValue(value, param.DataType);
                    }
                    catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
                    {
                        owner.log(string.Format("database #{0}: {1} ({2}={3})", Number, DLLResources.ErrorCode.ConnectionParamIsInvalid, param.GetFirstName(), value), MessagingTypes.ProtocolLevels.Errors);
                        return false;
                    }
                }
                return true;
            }

            private string iniValue(IniConfig Config, string Key)
            {
                string value = Config.GetStringParamValue(DatabaseSection, Number + "." + Key, null);
                return string.IsNullOrEmpty(value) ? null : value;
            }

            private static object parseParamValue(string Value, ConnectionParamType.DataTypes DataType)
            {
                Type sysType = ConnectionParamType.GetParamSystemType(DataType);
                if (sysType == typeof(bool))
                    return Value == "1" || (Value != "0" && bool.Parse(Value));
                if (sysType.IsEnum)
                    return Enum.Parse(sysType, Value, true);
                if (sysType == typeof(List<string>))
                    return new List<string>(Value.Split(','));
                return Convert.ChangeType(Value, sysType, CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Makes the engine's connection with a connection string of the driver's keys. The
            /// product's own keys (before DatabaseConnectionDefaultParamCount) and empty values are
            /// left out, and so is a key the driver's builder does not take.
            /// </summary>
            internal void CreateDbConnection()
            {
                DbConnectionStringBuilder builder;
                switch (_ConnectionType)
                {
                    case DatabaseConnectionTypeInt.Firebird:
                    case DatabaseConnectionTypeInt.Interbase:
                        builder = new FbConnectionStringBuilder();
                        break;
                    case DatabaseConnectionTypeInt.PostgreSQL:
                        builder = new NpgsqlConnectionStringBuilder();
                        break;
                    case DatabaseConnectionTypeInt.ODBC:
                        builder = new OdbcConnectionStringBuilder();
                        break;
                    default:
                        builder = new OleDbConnectionStringBuilder();
                        break;
                }
                for (int i = DatabaseConnectionDefaultParamCount; i < _DataBaseConnectionParamTypes.Count; i++)
                {
                    ConnectionParamType param = _DataBaseConnectionParamTypes[i];
                    string value = param.ParamValueString;
                    // the ADO.NET providers take true/false where ParamValueString gives 1/0
                    if (param.ParamValue is bool && _ConnectionType != DatabaseConnectionTypeInt.ODBC)
                        value = (bool)param.ParamValue ? "true" : "false";
                    if (value.Length == 0)
                        continue;
                    try
                    {
                        builder[param.GetFirstName()] = value;
                    }
                    catch (ArgumentException)
                    {
                        owner.log(string.Format("database #{0}: the driver does not take {1}={2}, left out", Number, param.GetFirstName(), value), MessagingTypes.ProtocolLevels.Internals);
                    }
                }

                switch (_ConnectionType)
                {
                    case DatabaseConnectionTypeInt.Firebird:
                    case DatabaseConnectionTypeInt.Interbase:
                        connection = new FbConnection(builder.ConnectionString);
                        break;
                    case DatabaseConnectionTypeInt.PostgreSQL:
                        connection = new NpgsqlConnection(builder.ConnectionString);
                        break;
                    case DatabaseConnectionTypeInt.ODBC:
                        connection = new OdbcConnection(builder.ConnectionString);
                        break;
                    default:
                        connection = new OleDbConnection(builder.ConnectionString);
                        break;
                }
            }

            /// <summary>
            /// Opens the connection. An engine error is logged and told through DataBaseError and
            /// gives ErrorCode.OpenConnection; nothing is thrown.
            /// </summary>
            public DLLResources.ErrorCode Open()
            {
                if (connection == null)
                    return DLLResources.ErrorCode.ConnectionIsNull;
                if (connection.State == ConnectionState.Open)
                    return DLLResources.ErrorCode.ConnectionIsOpened;
                Stopwatch watch = Stopwatch.StartNew();
                try
                {
                    connection.Open();
                }
                catch (Exception e)
                {
                    return owner.dataBaseError(this, e, DLLResources.ErrorCode.OpenConnection);
                }
                owner.log(string.Format("database #{0} ({1}) opened in {2} {3}", Number, _ConnectionType, owner.elapsed(watch), owner.timeUnit), MessagingTypes.ProtocolLevels.Internals);
                return DLLResources.ErrorCode.Null;
            }

            public void Dispose()
            {
                if (connection != null)
                    connection.Dispose();
                connection = null;
                owner.connections.Remove(this);
            }
        }
    }
}
