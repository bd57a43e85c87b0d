/*
 * Defines one known database error and two fixed lookup tables of such errors, one for Firebird
 * and one for PostgreSQL. Each table is a List<ErrorDescription> filled in its constructor and
 * exposed through IErrorDescriptionList, whose Find forwards to List.Find.
 * DBErrorDescriptionConverter picks one table and matches its entries by ErrorCode, reading only
 * ErrorType from the entry it finds.
 */
using System;
using System.Collections.Generic;

namespace Pelretro.DBConnect
{
    public class ErrorDescription
    {
        /// <summary>
        /// All values are set once here, and every property has a private setter, so an entry
        /// cannot be changed from outside the class after it is built.
        /// </summary>
        public ErrorDescription(string ErrorCode, string Symbol, string Message, DBErrorTypes ErrorType, bool IsHandleableException)
        {
            this.ErrorCode = ErrorCode;
            this.Symbol = Symbol;
            this.Message = Message;
            this.ErrorType = ErrorType;
            this.IsHandleableException = IsHandleableException;
        }

        public string ErrorCode { get; private set; }

        public DBErrorTypes ErrorType { get; private set; }

        public string Message { get; private set; }

        public string Symbol { get; private set; }

        public bool IsHandleableException { get; private set; }
    }

    internal class FirebirdErrorDescriptionList : List<ErrorDescription>, IErrorDescriptionList
    {
        public FirebirdErrorDescriptionList()
        {
            initializeErrors();
        }

        /// <summary>
        /// Codes are Firebird's numeric error numbers held as decimal strings, and the comments
        /// give the matching SQL error code. Matching is by exact text, so "0335544321" would not
        /// be found.
        /// </summary>
        private void initializeErrors()
        {
            //SQL error code = -302
            Add(new ErrorDescription("335544321", "arith_except", "Arithmetic exception, numeric overflow, or string truncation", DBErrorTypes.StringRightTruncation, true));

            //SQL error code = -303
            Add(new ErrorDescription("335544334", "convert_error", "Conversion error from string", DBErrorTypes.ConvertError, false));

            //SQL error code = -205
            Add(new ErrorDescription("335544347", "not_valid", "Validation error for column", DBErrorTypes.ValidationError, false));

            //SQL error code = -104
            Add(new ErrorDescription("335544569", "dsql_error", "Dynamic SQL Error", DBErrorTypes.DynamicSqlError, false));
        }

        /// <summary>
        /// Explicit interface implementation forwarding to List.Find, which returns the first match
        /// in insertion order, or null when nothing matches.
        /// </summary>
        ErrorDescription IErrorDescriptionList.Find(Predicate<ErrorDescription> Predicate)
        {
            return base.Find(Predicate);
        }
    }

    internal class PostgresErrorDescriptionList : List<ErrorDescription>, IErrorDescriptionList
    {
        public PostgresErrorDescriptionList()
        {
            initializeErrors();
        }

        /// <summary>
        /// Codes are five-character SQLSTATE strings, and the leading zero in 01004 is kept because
        /// codes are strings. 01004 and 22001 share one symbol and category, so either code gives
        /// StringRightTruncation.
        /// </summary>
        private void initializeErrors()
        {
            //numeric_value_out_of_range
            Add(new ErrorDescription("22003", "numeric_value_out_of_range", "Numeric value out of range", DBErrorTypes.ArithmeticException, true));
            //string_data_right_truncation
            Add(new ErrorDescription("01004", "string_data_right_truncation", "String data right truncation", DBErrorTypes.StringRightTruncation, true));
            //string_data_right_truncation
            Add(new ErrorDescription("22001", "string_data_right_truncation", "String data right truncation", DBErrorTypes.StringRightTruncation, true));
        }

        ErrorDescription IErrorDescriptionList.Find(Predicate<ErrorDescription> Predicate)
        {
            return base.Find(Predicate);
        }
    }
}
