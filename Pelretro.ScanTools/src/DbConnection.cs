/*
 * Creates and opens a database connection from INI configuration and hands it back as a
 * ConnectionProperties holder with the connection helper, the connection object and the result of
 * opening it. There are three MakeConnection overloads. The first reads the connection definition
 * from the appDefaults config set by the two-argument constructor. The second copies a DefaultsIni
 * into a new IniConfig by saving it to a string and loading that string. The third reads the
 * connection number from appParameter and passes it to the first. If the definition cannot be
 * created, each overload logs an ERROR and returns null; a failed Open still returns a holder, so
 * callers must check both null and ConnectionOpenError.
 */
using System;
using Pelretro.DBConnect;
using Pelretro.Messaging;

using Config = Pelretro.Config;

namespace Pelretro.ScanTools
{
	/// <summary>
	/// Holds the configs used to resolve connection definitions; the parameterless constructor
	/// leaves both null, which only the DefaultsIni overload of MakeConnection can work with.
	/// </summary>
	public class DbConnection
	{
        /// <summary>
        /// Database Connection - class returned by MakeConnection() function
        /// </summary>
        public class ConnectionProperties
        {
            /// <summary>
            /// Connect - Represents a connection to a database.
            /// </summary>
            private DataBaseConnect connect;

            /// <summary>
            /// Connection object
            /// </summary>
            private DataBaseConnect.DatabaseConnection connection;



            public DataBaseConnect Connect
            {
                get { return connect; }
                set { connect = value; }
            }

            public DataBaseConnect.DatabaseConnection Connection
            {
                get { return connection; }
                set { connection = value; }
            }
            /// <summary>
            /// Connection open error
            /// </summary>
            public DLLResources.ErrorCode ConnectionOpenError { get; private set; }

            /// <summary>
            /// DB connection properties - constructor
            /// </summary>
            public ConnectionProperties(DataBaseConnect Connect, DataBaseConnect.DatabaseConnection Connection, DLLResources.ErrorCode connectionOpenError)
            {
                this.connect = Connect;
                this.connection = Connection;
                this.ConnectionOpenError = connectionOpenError;
            }
        }


        /// <summary>
        /// Stays null with the parameterless constructor, in which case the first MakeConnection
        /// overload logs an error and returns null.
        /// </summary>
        Config.IniConfig appDefaults = null;
        /// <summary>
        /// Must be set through the two-argument constructor before the third MakeConnection
        /// overload is used, since that overload reads from it without a null check.
        /// </summary>
        Config.IniConfig appParameter = null;

        public DbConnection()
        { }

        public DbConnection(Config.IniConfig AppDefaults, Config.IniConfig AppParameter)
        {
            appDefaults = AppDefaults;
            appParameter = AppParameter;
        }
        /// <summary>
        /// The connection is built from the numbered database definition in appDefaults; a new
        /// DataBaseConnect with seconds as its time unit is created for each call.
        /// </summary>
        public ConnectionProperties MakeConnection(DataBaseConnect.LoggingDelegate Logging, MessagingTypes.ProtocolLevels DebugLevel, int connectionNumber)
        {
            if (appDefaults != null)
            {
                DataBaseConnect dbConnect = new DataBaseConnect(Logging, (int)DebugLevel, DLLResources.TimeUnit.Seconds);
                DataBaseConnect.DatabaseConnection connection = null;
                
                connection = dbConnect.CreateConnection(appDefaults, connectionNumber, false);
                if (connection == null)
                {
                    Logging(String.Format("dbConnect.CreateConnection() failed! - database #{0} not properly defined in {1}?", connectionNumber, appDefaults.ConfigFileName), MessagingTypes.ProtocolLevels.ERROR);
                    return null;
                }
                // Open is attempted once here and its error code is passed through rather than
                // acted on.
                DLLResources.ErrorCode connectionOpenError = connection.Open();
                return new ConnectionProperties(dbConnect, connection, connectionOpenError);
            }
            Logging("dbConnect.CreateConnection() failed! - no defaults.ini given", MessagingTypes.ProtocolLevels.ERROR);

            return null;
        }

        /// <summary>
        /// Works without appDefaults, so it can be used on an instance made with the parameterless
        /// constructor.
        /// </summary>
        public ConnectionProperties MakeConnection(DataBaseConnect.LoggingDelegate Logging, MessagingTypes.ProtocolLevels DebugLevel, int connectionNumber, DefaultsIni defaultsIni)
        {
            DataBaseConnect dbConnect = new DataBaseConnect(Logging, (int)DebugLevel, DLLResources.TimeUnit.Seconds);
            DataBaseConnect.DatabaseConnection connection = null;
            Config.IniConfig fromDefaultsIni = new Config.IniConfig();
            // Saving defaultsIni to text and loading that text gives CreateConnection the
            // IniConfig type it takes.
            fromDefaultsIni.LoadConfigFromString(defaultsIni.SaveConfigToString(), false, false, false);
            connection = dbConnect.CreateConnection(fromDefaultsIni, connectionNumber, false);
            if (connection == null)
            {
                Logging(String.Format("dbConnect.CreateConnection() failed! - database #{0} not properly defined in {1}?", connectionNumber, defaultsIni.Filename), MessagingTypes.ProtocolLevels.ERROR);
                return null;
            }
            DLLResources.ErrorCode connectionOpenError = connection.Open();
            return new ConnectionProperties(dbConnect, connection, connectionOpenError);

        }


        /// <summary>
        /// The int DebugLevel is cast straight to ProtocolLevels, and the connection number is read
        /// as an Int32 from the given section and name in appParameter.
        /// </summary>
        public ConnectionProperties MakeConnection(DataBaseConnect.LoggingDelegate Logging, int DebugLevel, string DatabaseParamSection, string DatabaseParamName)
        {
            return MakeConnection(Logging, (MessagingTypes.ProtocolLevels)DebugLevel, appParameter.GetInt32ParamValue(DatabaseParamSection, DatabaseParamName));
        }




	}
}
