/*
 * Gathers the library's shared enumerations inside DLLResources, together with the
 * DataBaseErrorEvent delegate and the DataBaseErrorEventArgs it passes. The event arguments bundle
 * the affected connections with the database's own error code and message, plus the library's
 * ErrorCode and a DBErrorTypes category. A handler can therefore react either to the raw database
 * error or to its general kind.
 */
using System;
using System.Collections.Generic;

//-------------------------------------
namespace Pelretro.DBConnect
{
    public class DLLResources
    {
        //-------------------------------------
        public DLLResources()
        {
        }

        //-------------------------------------
        public enum AggregateFunctionType
        {
            /// <summary>
            /// AVG through Sum take the values 0 to 6, and None comes last with 7.
            /// </summary>
            AVG,
            Count,
            First,
            Last,
            Max,
            Min,
            Sum,
            None
        }

        //-------------------------------------
        public enum CloseAndDisposeActionType
        {
            Close,
            CloseAndDispose
        }

        //-------------------------------------
        public delegate void DataBaseErrorEvent(object sender, DataBaseErrorEventArgs e);

        //-------------------------------------
        // Zusammenfassung:
        //     Datentypen.
        public enum DataType
        {
            // Zusammenfassung:
            //     Der logische Datentyp der gespeicherten Felder.
            Boolean,
            //
            // Zusammenfassung:
            //     16 Bite Ganzzahl.
            Int16,

            //
            // Zusammenfassung:
            //     32 Bite Ganzzahl.
            Int32,

            //
            // Zusammenfassung:
            //     64 Bite Ganzzahl..
            Int64,

            //
            // Zusammenfassung:
            //     Gespeicherte Felder enthalten eine Gleitkommazahl.
            Float,

            //
            // Zusammenfassung:
            //     Gespeicherte Felder enthalten eine Gleitkommazahl.
            Double,
            //
            // Zusammenfassung:
            //     Gespeicherte Felder enthalten eine Fixpunktzahl.
            Decimal,

            //
            // Zusammenfassung:
            //     Der logische Datentyp des gespeicherten Feld ist ein variable Länge.
            //     String.
            String,

            // Zusammenfassung:
            //     Kalenderdatum.
            Date,

            // Zusammenfassung:
            //     Zeit.
            Time,

            // Zusammenfassung:
            //     Datum und Zeit.
            TimeStamp,

            // Zusammenfassung:
            //     Binaerdaten.
            Stream,

            // Zusammenfassung:
            //     Blobdaten.
            Blob,

            // Zusammenfassung:
            //     Blobdaten in Textform.
            Blob_Text,

            // Zusammenfassung:
            //     NULL.
            Null,

            // Zusammenfassung:
            //     Anfrage.
            Request,
            // Zusammenfassung:
            //     DB Wert ist null
            DBNull,
        }

        //-------------------------------------
        public enum DatabaseConnectionType
        {
            ODBC,
            OLEDB
        }

        //-------------------------------------
        public enum DatabaseType
        {
            /// <summary>
            /// DBErrorDescriptionConverter gives PostgreSQL its own error list and Firebird and
            /// Interbase a shared one. MSSqlServer, MySql and Oracle get none, so their errors
            /// always map to Unknown.
            /// </summary>
            Firebird,
            Interbase,
            MSSqlServer,
            MySql,
            Oracle,
            PostgreSQL,
            Sybase = 5
        }
        //-------------------------------------
        public enum DateTimeType
        {
            /// <summary>
            /// Names the same three temporal kinds that DataType lists as Date, Time and TimeStamp,
            /// numbered 0 to 2 here.
            /// </summary>
            Date,
            Time,
            TimeStamp
        }

        //-------------------------------------
        public enum ErrorCode
        {
            /// <summary>
            /// Every code has an explicit number, running without gaps from 0 to 31, so the values
            /// stay the same even if members are reordered.
            /// </summary>
            Null = 0,
            RowIsNull = 1,
            DBTypeIsNull = 2,
            ArgumentNull = 3,
            Format = 4,
            Overflow = 5,
            OpenConnection = 6,
            CreateConnection = 7,
            FieldDoesNotExists = 8,
            Insert = 9,
            Delete = 10,
            Update = 11,
            Select = 12,
            ExecuteSQL = 13,
            BeginTransaction = 14,
            CommitTransaction = 15,
            RollbackTransaction = 16,
            DBNull = 17,
            ConnectionIsNull = 18,
            CommandIsNull = 19,
            Conversion = 20,
            ConnectionIsOpened = 21,
            ConnectionIsNotOpened = 22,
            TableDosNotExist = 23,
            SetTablename = 24,
            GetMetadata = 25,
            DatasetIsNull = 26,
            TableIsNull = 27,
            NotSupportedDBType = 28,
            NotSupportedDataType = 29,
            StringTruncation = 30,
            ConnectionParamIsInvalid = 31
        }

        //-------------------------------------
        public enum FieldAccessMode
        {
            ByName,
            ByIndex
        }

        //-------------------------------------
        public enum IsolationLevel
        {
            /// <summary>
            /// The names match those of System.Data.IsolationLevel, but this enum numbers its
            /// members 0 to 6 while that one uses flag-like values. A numeric cast between the two
            /// would therefore not line them up.
            /// </summary>
            Chaos,
            ReadCommitted,
            ReadUncommitted,
            RepeatableRead,
            Serializable,
            Snapshot,
            Unspecified
        }

        //-------------------------------------
        public enum TimeUnit
        {
            /// <summary>
            /// Seconds to Ticks are numbered 0 to 3, in order of shrinking unit.
            /// </summary>
            Seconds,
            Milliseconds,
            Microseconds,
            Ticks
        }

        //-------------------------------------
        public class DataBaseErrorEventArgs : EventArgs
        {
            /// <summary>
            /// GeneralType can only be set here. The other four properties stay writable after
            /// construction, so handlers can overwrite them.
            /// </summary>
            public DataBaseErrorEventArgs(List<DataBaseConnect.DatabaseConnection> DataBaseConnections, string DbErrorCode,
                ErrorCode ErrorCode, string DbError, DBErrorTypes GeneralType)
            {
                this.DataBaseConnections = DataBaseConnections;
                this.DbErrorCode = DbErrorCode;
                this.ErrorCode = ErrorCode;
                this.DbError = DbError;
                this.GeneralType = GeneralType;
            }

            /// <summary>
            /// Holds the list reference that was passed in, not a copy.
            /// </summary>
            public List<DataBaseConnect.DatabaseConnection> DataBaseConnections { get; set; }

            /// <summary>
            /// Kept as text, like the codes DBErrorDescriptionConverter.GetErrorType matches, such
            /// as 335544321 or 22001.
            /// </summary>
            public string DbErrorCode { get; set; }

            public string DbError { get; set; }

            public ErrorCode ErrorCode { get; set; }

            /// <summary>
            /// Uses the DBErrorTypes categories that DBErrorDescriptionConverter.GetErrorType
            /// returns, with Unknown for unmatched codes.
            /// </summary>
            public DBErrorTypes GeneralType { get; private set; }
        }
    }
}
