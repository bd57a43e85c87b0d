using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Pelretro.Config;
using Pelretro.DBConnect;
using Pelretro.Messaging;
using Xunit;
using static Pelretro.DBConnect.DLLResources;

namespace Pelretro.Tests.DBConnectTests
{
    /// <summary>
    /// Against the servers of .ci/db-services.sh (facts from $PELRETRO_DB_ROOT/env, else its defaults).
    /// </summary>
    public class DataBaseConnectTests
    {
        static readonly Dictionary<string, string> facts = readFacts();

        static Dictionary<string, string> readFacts()
        {
            var d = new Dictionary<string, string>
            {
                ["PELRETRO_DB_HOST"] = "127.0.0.1", ["PELRETRO_PG_PORT"] = "55432", ["PELRETRO_PG_USER"] = "pelretro",
                ["PELRETRO_PG_PASSWORD"] = "pelretro", ["PELRETRO_PG_DB"] = "pelretro_test", ["PELRETRO_FB_PORT"] = "53050",
                ["PELRETRO_FB_USER"] = "SYSDBA", ["PELRETRO_FB_PASSWORD"] = "masterkey",
                ["PELRETRO_FB_DB"] = "/tmp/pelretro-db/fb/data/pelretro_test.fdb", ["PELRETRO_ODBC_DRIVER"] = "PostgreSQL Unicode",
            };
            string file = Path.Combine(Environment.GetEnvironmentVariable("PELRETRO_DB_ROOT") ?? "/tmp/pelretro-db", "env");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file).Where(l => l.StartsWith("export ") && l.Contains('=')))
                {
                    string[] kv = line.Substring(7).Split(new[] { '=' }, 2);
                    d[kv[0]] = kv[1].Trim('\'');
                }
            return d;
        }

        // Database 1 Firebird, 2 PostgreSQL, 3 ODBC (psqlODBC), as the ini's [Database] section holds them
        static IniConfig ini(string fbPassword = null, string pgPassword = null)
        {
            string s = $@"[Database]
Count=3
1.Type=0
1.Server={facts["PELRETRO_DB_HOST"]}
1.Port={facts["PELRETRO_FB_PORT"]}
1.Database={facts["PELRETRO_FB_DB"]}
1.Username={facts["PELRETRO_FB_USER"]}
1.Password={fbPassword ?? facts["PELRETRO_FB_PASSWORD"]}
1.Pooling=1
1.Polling=5
2.Type=4
2.Server={facts["PELRETRO_DB_HOST"]}
2.Port={facts["PELRETRO_PG_PORT"]}
2.Database={facts["PELRETRO_PG_DB"]}
2.Schema=public
2.Username={facts["PELRETRO_PG_USER"]}
2.Password={pgPassword ?? facts["PELRETRO_PG_PASSWORD"]}
2.Pooling=1
2.Polling=5
3.Type=2
3.Provider={facts["PELRETRO_ODBC_DRIVER"]}
3.Server={facts["PELRETRO_DB_HOST"]}
3.Port={facts["PELRETRO_PG_PORT"]}
3.Database={facts["PELRETRO_PG_DB"]}
3.Username={facts["PELRETRO_PG_USER"]}
3.Password={facts["PELRETRO_PG_PASSWORD"]}
";
            var config = new IniConfig();
            config.LoadConfigFromString(s);
            return config;
        }

        static object scalar(DbConnection connection, string sql, object value)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@v";
                parameter.Value = value;
                command.Parameters.Add(parameter);
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void IniOpensFirebirdPostgreSQLAndOdbcAndUndefinedNumberGivesNull()
        {
            var logged = new List<string>();
            using (var connect = new DataBaseConnect((t, l) => logged.Add(t), (int)MessagingTypes.ProtocolLevels.Internals, TimeUnit.Milliseconds))
            {
                var queries = new[] { "SELECT CAST(@v AS INTEGER) + 1 FROM RDB$DATABASE", "SELECT CAST(@v AS INTEGER) + 1", "SELECT CAST(? AS INTEGER) + 1" };
                for (int n = 1; n <= 3; n++)
                {
                    DataBaseConnect.DatabaseConnection connection = connect.CreateConnection(ini(), n, false);
                    Assert.Equal(ErrorCode.Null, connection.Open());
                    Assert.Equal(42, Convert.ToInt32(scalar(connection.Connection, queries[n - 1], 41)));
                }
                Assert.Null(connect.CreateConnection(ini(), 4, false));
                Assert.Contains(logged, t => t.Contains("4.Type"));
            }
        }

        [Fact]
        public void WrongPasswordGivesOpenConnectionAndTheEngineCode()
        {
            var told = new List<DataBaseErrorEventArgs>();
            using (var connect = new DataBaseConnect((t, l) => { }, 0, TimeUnit.Seconds))
            {
                connect.DataBaseError += (s, e) => told.Add(e);
                Assert.Equal(ErrorCode.OpenConnection, connect.CreateConnection(ini(fbPassword: "wrong"), 1, false).Open());
                Assert.Equal(ErrorCode.OpenConnection, connect.CreateConnection(ini(pgPassword: "wrong"), 2, false).Open());
            }
            Assert.Equal(new[] { "335544472", "28P01" }, told.Select(e => e.DbErrorCode));
            Assert.All(told, e => Assert.Equal(ErrorCode.OpenConnection, e.ErrorCode));
        }

        [Fact]
        public void GetErrorTypeClassifiesFirebirdAndPostgreSQLCodes()
        {
            string fbCode, pgCode;
            using (var connect = new DataBaseConnect((t, l) => { }, 0, TimeUnit.Seconds))
            {
                DataBaseConnect.DatabaseConnection fb = connect.CreateConnection(ini(), 1, true);
                DataBaseConnect.DatabaseConnection pg = connect.CreateConnection(ini(), 2, true);
                fbCode = Assert.ThrowsAny<FirebirdSql.Data.FirebirdClient.FbException>(() => scalar(fb.Connection, "SELECT CAST(@v AS VARCHAR(2)) FROM RDB$DATABASE", "abc")).ErrorCode.ToString();
                pgCode = Assert.ThrowsAny<Npgsql.PostgresException>(() => scalar(pg.Connection, "SELECT CAST(@v AS SMALLINT)", 100000)).SqlState;
            }
            Assert.Equal(DBErrorTypes.StringRightTruncation, new DBErrorDescriptionConverter(DatabaseType.Firebird).GetErrorType(fbCode));
            Assert.Equal(DBErrorTypes.ArithmeticException, new DBErrorDescriptionConverter(DatabaseType.PostgreSQL).GetErrorType(pgCode));
            Assert.Equal(DBErrorTypes.StringRightTruncation, new DBErrorDescriptionConverter(DatabaseType.PostgreSQL).GetErrorType("22001"));
            Assert.Equal(DBErrorTypes.Unknown, new DBErrorDescriptionConverter(DatabaseType.Firebird).GetErrorType("22001"));
        }
    }
}
