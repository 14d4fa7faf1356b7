/*
 * Answers Visual Studio DDEX object enumeration for MySQL by mapping a requested collection name
 * to GetSchema calls on the shared provider connection, which stays locked for the whole call.
 * Results are reshaped per collection: table create options become typed columns, same-named
 * procedures and functions get suffixes, and argument rows are renamed. Servers below 5.0 get an
 * empty reader for routine and view collections, judged by GetVersionNumber. GetProcedureColumns
 * runs a procedure, after asking the user, to read the schema of one of its result sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Devart.Data.MySql;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;

using Devart.Common;

namespace Devart.Data.MySql.Vs.DDEX
{
	class MySqlDataObjectEnumerator : DataObjectEnumerator
	{
		private const string MessageTitle = "dotConnect for MySQL";

		public override DataReader EnumerateObjects(string typeName, object[] items, object[] restrictionsObj, string sort, object[] parameters)
		{
			if (typeName == null)
				throw new ArgumentNullException("typeName");
			// The first parameter is the collection name. It must be present and non-empty, while
			// restrictions come separately in restrictionsObj.
			if (parameters == null || parameters.Length < 1 || parameters[0] == null || parameters[0].ToString().Length == 0)
				throw new ArgumentNullException("parameters");
			string name = parameters[0].ToString();

			// An "as" cast gives null for any other connection type; that null is rejected inside
			// the try, so the lock is still released.
			MySqlConnection connection = Connection.GetLockedProviderObject() as MySqlConnection;

			// Everything after GetLockedProviderObject runs inside this try, so
			// UnlockProviderObject in the finally releases the lock on every path, including the
			// early returns and throws.
			try
			{
				if (connection == null)
					throw new ArgumentNullException("connection");

				if (connection.State != ConnectionState.Open)
					Connection.ConnectionSupport.Open(true);

				string lowerName = name.ToLowerInvariant();
				// Example: "5.0.51" encodes to 50051 and passes. An unparseable version falls back
				// to 40000, so it is treated as pre-5.0.
				if (GetVersionNumber(connection.ServerVersion) < 50000)
				{
					if (lowerName == "arguments" || lowerName == "views" || lowerName == "procedurecolumns" || lowerName == "procedures" || lowerName == "functions")
						return new AdoDotNetDataReader(new MySqlCommand("select '0' limit 0", connection).ExecuteReader());
				}

				string[] restrictions = new string[restrictionsObj.Length];
				for (int i = 0; i < restrictionsObj.Length; i++)
				{
					// Entries that are not strings become null, which the later checks treat as
					// "not restricted".
					restrictions[i] = restrictionsObj[i] as string;
				}

				DataTable table = null;
				if (lowerName == "procedurecolumns")
				{
					bool successful;
					table = GetProcedureColumns(connection, restrictions, true, out successful);
				}
				else if (lowerName == "foreignkeycolumns")
				{
					// A missing database restriction defaults to the connection's current database
					// before the full foreign key column collection is read.
					if (restrictions != null && restrictions.Length > 0 && restrictions[0] == null)
						restrictions[0] = connection.Database;
					table = connection.GetSchema("fullforeignkeycolumns", restrictions);
				}
				else
				{
					// A view column request whose last restriction is null returns null instead of
					// a reader.
					if (lowerName == "viewcolumns" && restrictions[restrictions.Length - 1] == null)
						return null;

					if (name == "Tables" && restrictions != null && restrictions.Length > 0 && restrictions[0] == null)
						restrictions[0] = connection.Database;
					table = connection.GetSchema(name, restrictions);
					switch (lowerName)
					{
						case "tables":
							ExpandTable(ref table);
							break;
						case "procedures":
							// A procedure whose name matches a function name, ignoring case, gets
							// ":proc" appended. Example: procedure "calc" beside function "CALC"
							// becomes "calc:proc", so the two entries stay distinct.
							DataTable functions = connection.GetSchema("functions", restrictions);
							foreach (DataRow row in table.Rows)
							{
								foreach (DataRow row2 in functions.Rows)
								{
									if (row["Name"] != null && row2["Name"] != null && String.Compare(row["Name"].ToString(), row2["Name"].ToString(), StringComparison.InvariantCultureIgnoreCase) == 0)
									{
										row["Name"] = row["Name"].ToString() + ":proc";
									}
								}
							}
							break;
						case "functions":
							// Mirror of the procedures case: functions sharing a name with a
							// procedure get ":func".
							DataTable procedures = connection.GetSchema("procedures", restrictions);
							foreach (DataRow row in table.Rows)
							{
								foreach (DataRow row2 in procedures.Rows)
								{
									if (row2["Name"] != null && row["Name"] != null && String.Compare(row2["Name"].ToString(), row["Name"].ToString(), StringComparison.InvariantCultureIgnoreCase) == 0)
									{
										row["Name"] = row["Name"].ToString() + ":func";
									}
								}
							}
							break;
						case "arguments":
							foreach (DataRow row in table.Rows)
							{
								// When a routine restriction is given, it replaces each non-empty
								// Routine value. Rows flagged IsResult are shown as "(Result)"
								// with ReturnValue direction.
								if (!String.IsNullOrEmpty(restrictions[1]) && !String.IsNullOrEmpty(row["Routine"] as string))
									row["Routine"] = restrictions[1];
								if ((bool)(row["IsResult"]))
								{
									row["Name"] = "(Result)";
									row["Direction"] = "ReturnValue";
								}
							}
							break;
					}
				}
				return new AdoDotNetDataTableReader(table);
			}
			finally
			{
				Connection.UnlockProviderObject();
			}
		}

		/// <summary>
		/// Adds Checksum, DelayKeyWrite, MaxRows, MinRows and PackKeys columns and fills them from
		/// each row's CreateOptions text. Example: "max_rows=100 pack_keys=1" gives MaxRows 100,
		/// PackKeys true, and false or 0 for the rest.
		/// </summary>
		private void ExpandTable(ref DataTable table)
		{
			Dictionary<string, string> fieldPatternPairs = new Dictionary<string, string>();
			fieldPatternPairs.Add("Checksum", "checksum=");
			fieldPatternPairs.Add("DelayKeyWrite", "delay_key_write=");
			fieldPatternPairs.Add("MaxRows", "max_rows=");
			fieldPatternPairs.Add("MinRows", "min_rows=");
			fieldPatternPairs.Add("PackKeys", "pack_keys=");

			Dictionary<string, long> fieldValuePairs = new Dictionary<string, long>();
			fieldValuePairs.Add("Checksum", 0);
			fieldValuePairs.Add("DelayKeyWrite", 0);
			fieldValuePairs.Add("MaxRows", 0);
			fieldValuePairs.Add("MinRows", 0);
			fieldValuePairs.Add("PackKeys", 0);

			table.Columns.Add("Checksum", typeof(bool));
			table.Columns.Add("DelayKeyWrite", typeof(bool));
			table.Columns.Add("MaxRows", typeof(long));
			table.Columns.Add("MinRows", typeof(long));
			table.Columns.Add("PackKeys", typeof(bool));

			foreach (DataRow row in table.Rows)
			{
				foreach (string field in fieldPatternPairs.Keys)
				{
					// The value dictionary is shared across rows, so it is zeroed first. Otherwise
					// a row without an option would inherit the previous row's value.
					fieldValuePairs[field] = 0;
				}

				string createOptions = null;
				if (row["CreateOptions"] != null && !(row["CreateOptions"] is DBNull))
					createOptions = (string)row["CreateOptions"];

				if (!String.IsNullOrEmpty(createOptions))
				{
					var words = createOptions.Split(' ');
					foreach (string field in fieldPatternPairs.Keys)
					{
						for (int i = 0; i < words.Length; i++)
						{
							// The pattern may appear anywhere in a space-separated word, compared
							// ignoring case. The break keeps the first matching word, and an empty
							// or unparseable value after "=" counts as 0.
							int index = words[i].IndexOf(fieldPatternPairs[field], StringComparison.CurrentCultureIgnoreCase);
							if (index > -1)
							{
								string sValue = words[i].Substring(index + fieldPatternPairs[field].Length);
								if (!String.IsNullOrEmpty(sValue))
								{
									try
									{
										fieldValuePairs[field] = long.Parse(sValue);
										break;
									}
									catch
									{
										fieldValuePairs[field] = 0;
										break;
									}
								}
								else
								{
									fieldValuePairs[field] = 0;
									break;
								}
							}
						}
					}
				}

				row["Checksum"] = fieldValuePairs["Checksum"] != 0 ? true : false;
				row["DelayKeyWrite"] = fieldValuePairs["DelayKeyWrite"] != 0 ? true : false;
				row["PackKeys"] = fieldValuePairs["PackKeys"] != 0 ? true : false;
				row["MaxRows"] = fieldValuePairs["MaxRows"];
				row["MinRows"] = fieldValuePairs["MinRows"];
			}
		}

		/// <summary>
		/// Encodes "major.minor.patch" as major*10000 + minor*100 + patch. The patch takes only
		/// leading digits, so a suffix after the number is ignored. Any parse failure, including a
		/// missing second dot, returns 40000.
		/// </summary>
		private static int GetVersionNumber(string version)
		{
			try
			{
				var dotIndex = version.IndexOf(".", 0);
				var number = Convert.ToInt32(version.Substring(0, dotIndex));
				var tempIndex = dotIndex + 1;
				var dotIndex2 = version.IndexOf(".", tempIndex);
				number = number * 100 + Convert.ToInt32(version.Substring(tempIndex, dotIndex2 - tempIndex));

				var lastIndex = dotIndex2 + 1;
				for (; lastIndex < version.Length && char.IsNumber(version[lastIndex]); lastIndex++)
					;
				number = number * 100 + Convert.ToInt32(version.Substring(dotIndex2 + 1, lastIndex - (dotIndex2 + 1)));
				return number;
			}
			catch
			{
				return 40000;
			}
		}

		/// <summary>
		/// The restriction count picks the target: one gives the procedure in the current database,
		/// two give database and procedure, and three add a zero-based result set index. successful
		/// becomes true only when the schema was read to the end. Cancelling returns the empty
		/// table with successful false, and so does an error, after a message box.
		/// </summary>
		internal static DataTable GetProcedureColumns(MySqlConnection connection, string[] restrictions, bool prompt, out bool successful)
		{
			DataTable result = new DataTable("ProcedureColumns");
			result.Columns.Add("Database", typeof(string));
			result.Columns.Add("StoredProcedure", typeof(string));
			result.Columns.Add("Name", typeof(string));
			result.Columns.Add("Ordinal", typeof(int));
			result.Columns.Add("Size", typeof(int));
			result.Columns.Add("Precision", typeof(int));
			result.Columns.Add("Scale", typeof(int));
			result.Columns.Add("DataType", typeof(string));
			result.Columns.Add("NativeDataType", typeof(string));
			result.Columns.Add("ProviderDataType", typeof(int));
			result.Columns.Add("Nullable", typeof(bool));
			result.Columns.Add("IsLong", typeof(bool));

			successful = false;
			try
			{
				string dbName = null;
				string spName = null;
				int resultSetIndex = 0;
				switch (restrictions.Length)
				{
					case 0:
						throw new NotSupportedException("Not enougn restrictions for requested metadata collection.");
					case 1:
						dbName = connection.Database;
						spName = MySqlUtils.QuoteIfNeed(restrictions[0]);
						// Rebuilding the local array does not change the caller's array.
						restrictions = new string[] { dbName, spName };
						break;
					case 2:
						dbName = MySqlUtils.QuoteIfNeed(restrictions[0]);
						spName = MySqlUtils.QuoteIfNeed(restrictions[1]);
						break;
					case 3:
						dbName = MySqlUtils.QuoteIfNeed(restrictions[0]);
						spName = MySqlUtils.QuoteIfNeed(restrictions[1]);
						resultSetIndex = int.Parse(restrictions[2]);
						break;
				}

				MySqlCommand command = new MySqlCommand(dbName + "." + spName, connection);
				command.CommandType = CommandType.StoredProcedure;
				// Derived parameters decide the prompt. With none, a warning asks before
				// execution, and prompt=false skips it. With parameters, a dialog built on
				// MySqlParametersFrame always lets the user enter values or cancel.
				MySqlCommandBuilder.DeriveParameters(command);

				if (command.Parameters.Count == 0)
				{
					if (prompt && System.Windows.Forms.MessageBox.Show("In order to obtain metadata of procedure result set it is necessary to execute the procedure, which may cause database damage.\r\n  Procedure name: " + dbName + "." + spName + "\r\n  Do you wish to continue?", MessageTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
						return result;
				}
				else
				{
					Devart.Common.Vs.DDEX.ParametersDialog form = new Devart.Common.Vs.DDEX.ParametersDialog(
						new Devart.Data.MySql.Design.MySqlParametersFrame() { Command = command });
					form.Text = MessageTitle;
					if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						return result;
				}

				DataTable schemaTable = null;
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					// Earlier result sets are skipped so the schema comes from the requested one;
					// index 0 reads the first.
					for (int i = 0; i < resultSetIndex; i++)
						reader.NextResult();

					schemaTable = reader.GetSchemaTable();
				}
				if (schemaTable != null)
				{
					foreach (DataRow row in schemaTable.Rows)
					{
						result.Rows.Add(new object[] {
							dbName,
							spName,
                            row["ColumnName"],  // Name
                            row["ColumnOrdinal"],  // Ordinal
                            row["ColumnSize"],  // Size
                            row["NumericPrecision"],  // Precision
                            row["NumericScale"],    // Scale
                            row["DataType"],  // DataType
                            ((MySqlType)row["ProviderType"]).ToString().ToLowerInvariant(),  // NativeDataType
							row["ProviderType"], // ProviderDataType
							row["AllowDBNull"],  // Nullable
							row["IsLong"]  // IsLong
						});
					}
				}

				successful = true;
				return result;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, MessageTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				// Rows already added are cleared so a failure never yields a partial column list.
				result.Rows.Clear();
				return result;
			}
		}

		/// <summary>
		/// Maps a MySQL type name, ignoring case, to a sample value: an empty string for text-like
		/// types, boxed int 0 for numeric ones including decimal and double, DateTime.MinValue for
		/// date and time types, and null for anything else.
		/// </summary>
		private static object GetDefaultValue(string mySqlTypeName)
		{
			object sampleValue = null;
			switch (mySqlTypeName.ToLowerInvariant())
			{
				case "varchar":
				case "varcharacter":
				case "char":
				case "test":
				case "char varying":
				case "character":
				case "character varying":
				case "longtext":
				case "mediumtext":
				case "national char":
				case "nchar":
				case "text":
				case "tinytext":
				case "set":
				case "enum":
					sampleValue = "";
					break;
				case "year":
				case "int":
				case "integer":
				case "mediumint":
				case "numeric":
				case "smallint":
				case "tinyint":
				case "long":
				case "bigint":
				case "bit":
				case "decimal":
				case "dec":
				case "real":
				case "double":
				case "double precision":
				case "fixed":
				case "bool":
					sampleValue = 0;
					break;
				case "date":
				case "timestamp":
				case "time":
					sampleValue = DateTime.MinValue;
					break;
				default:
					sampleValue = null;
					break;
			}
			return sampleValue;
		}
	}
}
