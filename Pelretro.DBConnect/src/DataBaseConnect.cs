/*
 * Fills one field description from one row of a schema table, by reading the enclosing
 * connection's column-index fields (IndexOfColumnName and the others) and choosing a mapping table
 * from _ConnectionType, ODBC_Driver and OleDB_Provider. Those members must be set before the call,
 * because the method only reads them. The result is written through the by-ref DBField, and the
 * method returns nothing. Any type text with no rule leaves FieldDataType as DataType.Null.
 */
using FirebirdSql.Data.FirebirdClient;
using Pelretro.Config;
using Npgsql;
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using Pelretro.Messaging;
using static Pelretro.DBConnect.DLLResources;

namespace Pelretro.DBConnect
{
	public partial class DataBaseConnect : IDisposable
	{		
		public partial class DatabaseConnection : IDisposable
		{
			/// <summary>
			/// RowIndex must be a valid row, and the name and data-type column indices must be
			/// valid, because they are used without a -1 check. The four numeric columns are
			/// optional.
			/// </summary>
			internal void SetDBDataType(ref DataTable dataTable, ref DataBaseConnect.DBFieldInt DBField, int RowIndex)
			{
				// Resetting the type first means an unknown type text, or a connection type with
				// no rules, ends as Null. The size, precision, scale and length members are not
				// reset here, so a column that is absent or empty leaves them with whatever value
				// DBField already held.
				DBField.FieldDataType = DataType.Null;
				DBField.Name = dataTable.Rows[RowIndex].ItemArray[IndexOfColumnName].ToString();
				DBField.szFieldDataType = dataTable.Rows[RowIndex].ItemArray[IndexOfColumnDataType].ToString();
				// An index of -1 means the schema table has no such column. An empty cell, such as
				// DBNull text, is skipped. Non-numeric text makes Convert.ToInt32 throw. For
				// example, a cell of "10" gives Column_Size 10.
				if (IndexOfColumnSize > -1)
				{
					string s = dataTable.Rows[RowIndex].ItemArray[IndexOfColumnSize].ToString();
					if (s.Length > 0)
					{
						DBField.Column_Size = Convert.ToInt32(s);
					}
				}
				if (IndexOfNumericPrecision > -1)
				{
					string s2 = dataTable.Rows[RowIndex].ItemArray[IndexOfNumericPrecision].ToString();
					if (s2.Length > 0)
					{
						DBField.Numeric_Precision = Convert.ToInt32(s2);
					}
				}
				if (IndexOfNumericScale > -1)
				{
					string s3 = dataTable.Rows[RowIndex].ItemArray[IndexOfNumericScale].ToString();
					if (s3.Length > 0)
					{
						DBField.Numeric_Scale = Convert.ToInt32(s3);
					}
				}
				if (IndexOfCharacterMaximumLength > -1)
				{
					string s4 = dataTable.Rows[RowIndex].ItemArray[IndexOfCharacterMaximumLength].ToString();
					if (s4.Length > 0)
					{
						DBField.Character_Maximum_Length = Convert.ToInt32(s4);
					}
				}
				// Each branch lower-cases the type text and compares the whole string, so matching
				// ignores case, but text with anything extra, such as a length suffix, matches no
				// rule and stays Null.
				switch (_ConnectionType)
				{
				case DataBaseConnect.DatabaseConnectionTypeInt.Firebird:
				case DataBaseConnect.DatabaseConnectionTypeInt.Interbase:
					{
						// Smallint is tested first with a negated condition. All other native
						// Firebird/Interbase names fall into the else-if chain below.
						string left = DBField.szFieldDataType.ToLower();
						if (!(left == "smallint"))
						{
							if (left == "integer")
							{
								DBField.FieldDataType = DataType.Int32;
							}
							else if (left == "bigint")
							{
								DBField.FieldDataType = DataType.Int64;
							}
							else if (left == "float")
							{
								DBField.FieldDataType = DataType.Float;
							}
							else if (left == "double precision")
							{
								DBField.FieldDataType = DataType.Double;
							}
							else if (left == "char" || left == "varchar")
							{
								DBField.FieldDataType = DataType.String;
							}
							else if (left == "blob sub_type 1")
							{
								// The text subtype must be tested as the full string "blob
								// sub_type 1". Plain "blob" maps to the binary Blob type.
								DBField.FieldDataType = DataType.Blob_Text;
							}
							else if (left == "blob")
							{
								DBField.FieldDataType = DataType.Blob;
							}
							else if (left == "time")
							{
								DBField.FieldDataType = DataType.Time;
							}
							else if (left == "date")
							{
								DBField.FieldDataType = DataType.Date;
							}
							else if (left == "timestamp")
							{
								DBField.FieldDataType = DataType.TimeStamp;
							}
							else if (left == "numeric" || left == "decimal")
							{
								DBField.FieldDataType = DataType.Decimal;
							}
						}
						else
						{
							DBField.FieldDataType = DataType.Int16;
						}
						return;
					}
				case DataBaseConnect.DatabaseConnectionTypeInt.ODBC:
					// Only drivers whose upper-cased name contains this text get a mapping. Every
					// other ODBC driver returns with the type still Null.
					if (ODBC_Driver.ToUpper().Contains("FIREBIRD/INTERBASE"))
					{
						string left = DBField.szFieldDataType.ToLower();
						if (!(left == "smallint"))
						{
							if (left == "integer")
							{
								DBField.FieldDataType = DataType.Int32;
							}
							else if (left == "bigint")
							{
								DBField.FieldDataType = DataType.Int64;
							}
							else if (left == "real")
							{
								// Through ODBC the single-precision name is "real", not the native
								// branch's "float". Blob names also use the "sub_type text" and
								// "sub_type blr" forms.
								DBField.FieldDataType = DataType.Float;
							}
							else if (left == "double precision")
							{
								DBField.FieldDataType = DataType.Double;
							}
							else if (left == "char" || left == "varchar")
							{
								DBField.FieldDataType = DataType.String;
							}
							else if (left == "blob sub_type text")
							{
								DBField.FieldDataType = DataType.Blob_Text;
							}
							else if (left == "blob sub_type blr")
							{
								DBField.FieldDataType = DataType.Blob;
							}
							else if (left == "time")
							{
								DBField.FieldDataType = DataType.Time;
							}
							else if (left == "date")
							{
								DBField.FieldDataType = DataType.Date;
							}
							else if (left == "timestamp")
							{
								DBField.FieldDataType = DataType.TimeStamp;
							}
							else if (left == "numeric" || left == "decimal")
							{
								DBField.FieldDataType = DataType.Decimal;
							}
						}
						else
						{
							DBField.FieldDataType = DataType.Int16;
						}
						return;
					}
					return;
				case DataBaseConnect.DatabaseConnectionTypeInt.OLEDB:
					{
						// Only the Jet 4.0 provider is mapped. Other OLE DB providers return with
						// Null.
						if (!OleDB_Provider.ToUpper().Contains("MICROSOFT.JET.OLEDB.4.0"))
						{
							return;
						}
						// Here the type text is a numeric code. "2" gives Int32, "5" gives Double,
						// "130" gives String, "7" gives Date and "6" gives Decimal. Any other code
						// stays Null.
						string left = DBField.szFieldDataType.ToLower();
						if (!(left == "2"))
						{
							if (left != "5")
							{
								if (left == "130")
								{
									DBField.FieldDataType = DataType.String;
								}
								else if (!(left == "7"))
								{
									if (left == "6")
									{
										DBField.FieldDataType = DataType.Decimal;
									}
								}
								else
								{
									DBField.FieldDataType = DataType.Date;
								}
							}
							else
							{
								DBField.FieldDataType = DataType.Double;
							}
						}
						else
						{
							DBField.FieldDataType = DataType.Int32;
						}
						return;
					}
				case DataBaseConnect.DatabaseConnectionTypeInt.PostgreSQL:
					{
						string left = DBField.szFieldDataType.ToLower();
						if (!(left == "smallint"))
						{
							if (left == "integer")
							{
								DBField.FieldDataType = DataType.Int32;
							}
							else if (left == "bigint" || left == "int8")
							{
								DBField.FieldDataType = DataType.Int64;
							}
							else if (left == "real")
							{
								DBField.FieldDataType = DataType.Float;
							}
							else if (left == "double precision")
							{
								DBField.FieldDataType = DataType.Double;
							}
							else if (left == "char" || left == "varchar" || left == "character" || left == "character varying")
							{
								DBField.FieldDataType = DataType.String;
							}
							else if (left == "text")
							{
								DBField.FieldDataType = DataType.Blob_Text;
							}
							else if (left == "bytea")
							{
								DBField.FieldDataType = DataType.Blob;
							}
							else if (left == "time" || left == "time without time zone")
							{
								DBField.FieldDataType = DataType.Time;
							}
							else if (left == "date")
							{
								DBField.FieldDataType = DataType.Date;
							}
							else if (left == "timestamp" || left == "timestamp without time zone")
							{
								DBField.FieldDataType = DataType.TimeStamp;
							}
							else if (left == "numeric" || left == "decimal")
							{
								DBField.FieldDataType = DataType.Decimal;
							}
							else if (left == "boolean")
							{
								DBField.FieldDataType = DataType.Boolean;
							}
						}
						else
						{
							DBField.FieldDataType = DataType.Int16;
						}
						return;
					}
				// These three connection types only break out of the switch. The method then ends
				// with the type left as Null, the same result as the default return.
				case DataBaseConnect.DatabaseConnectionTypeInt.MsSQLServer:
				case DataBaseConnect.DatabaseConnectionTypeInt.MySQL:
				case DataBaseConnect.DatabaseConnectionTypeInt.Oracle:
					break;
				default:
					return;
				}
			}
		}
	}
}
