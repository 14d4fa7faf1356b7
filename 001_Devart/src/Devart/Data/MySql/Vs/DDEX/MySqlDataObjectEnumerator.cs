/*
 * Answers Visual Studio's object enumeration requests for a MySQL connection by turning a
 * collection name in parameters[0] and a restriction array into a data reader. EnumerateObjects
 * locks the provider connection and opens it if needed. For servers older than version 5 it
 * returns an empty reader for routine and view collections. Otherwise it fetches the schema
 * collection and post-processes it: tables get option columns from SetVsTableProperties,
 * same-named procedures and functions get suffixes, argument rows are adjusted, and procedure
 * result columns come from GetProcedureColumns, which runs the procedure. The lock is released in
 * the finally block on every exit from the try.
 */
using System;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;
using System.Windows.Forms;
using Devart.Data.MySql.Design;
using Devart.Common.Vs.DDEX;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace Devart.Data.MySql.Vs.DDEX
{
  internal class MySqlDataObjectEnumerator : DataObjectEnumerator
  {
    /// <summary>
    /// Title of every message box and of the parameter dialog shown by this class.
    /// </summary>
    private const string caption = "dotConnect for MySQL";

    public override DataReader EnumerateObjects(string typeName, object[] items, object[] restrictionsObj,
        string sort, object[] parameters)
    {
      if (typeName == null)
        throw new ArgumentNullException("typeName");
      // parameters[0] names the schema collection; a null, empty or missing first element is
      // rejected before the connection is locked.
      if (parameters == null ||
          parameters.Length < 1 ||
          parameters[0] == null ||
          parameters[0].ToString().Length == 0)
        throw new ArgumentNullException("parameters");
      string collectionName = parameters[0].ToString();
      // The provider object is locked here and unlocked in the finally block below, so early
      // returns and exceptions inside the try also release it.
      MySqlConnection connection = Connection.GetLockedProviderObject() as MySqlConnection;
      try
      {
        if (connection == null)
          throw new ArgumentNullException("connection");
        // The schema queries below need an open connection.
        if (connection.State != ConnectionState.Open)
          Connection.ConnectionSupport.Open(true);

        // The lower-cased copy drives the branch choices; collectionName keeps its original case
        // for the GetSchema calls.
        string collection = Devart.Common.Utils.ToLowerInvariant(collectionName);

        #region check for MySQL ver bellow 5
        // GetServerVersion packs major, minor and patch into one number, so 50000 is 5.0.0. An
        // unparsable version string yields 40000 and also takes this branch.
        if (MySqlDataObjectEnumerator.GetServerVersion(connection.ServerVersion) < 50000)
          if (collection == "arguments" || collection == "views" ||
              collection == "procedurecolumns" || collection == "procedures" || collection == "functions")
          {
            // The query returns one column and zero rows, giving the caller an empty but valid
            // reader.
            return new AdoDotNetDataReader(new MySqlCommand("select '0' limit 0", connection).ExecuteReader());
          }


        #endregion

        // restrictionsObj must not be null. Entries that are not strings become null, meaning no
        // restriction at that position.
        string[] restrictions = new string[restrictionsObj.Length];

        for (int i = 0; i < restrictionsObj.Length; i++)
          restrictions[i] = restrictionsObj[i] as string;

        DataTable table = null;

        if (collection == "procedurecolumns")
        {
          bool needColumns;
          // needColumns is ignored here; a cancelled or failed run yields an empty table rather
          // than an error.
          table = MySqlDataObjectEnumerator.GetProcedureColumns(connection, restrictions, true, out needColumns);
        }
        else if (collection == "foreignkeycolumns")
        {
          // A missing database restriction defaults to the current database. The query goes to the
          // fullforeignkeycolumns collection rather than the requested name.
          if (restrictions != null && restrictions.Length > 0 && restrictions[0] == null)
            restrictions[0] = connection.Database;
          table = connection.GetSchema("fullforeignkeycolumns", restrictions);
        }
        else if (collection == "viewcolumns")
        {
          // When the last restriction is null, no collection is queried and null is returned
          // instead of a reader.
          if (restrictions[restrictions.Length - 1] == null)
            return null;
          else
          {
            table = connection.GetSchema(collectionName, restrictions);
          }
        }
        else
        {
          // This check compares collectionName in its original case, so the database default
          // applies only when the caller passes exactly "Tables".
          if (collectionName == "Tables" && restrictions != null && restrictions.Length > 0 && restrictions[0] == null)
            restrictions[0] = connection.Database;
          table = connection.GetSchema(collectionName, restrictions);

          switch (collection)
          {
            case "tables":
              SetVsTableProperties(ref table);
              break;
            case "procedures":
              {
                // A procedure that shares its name with a function, ignoring case, gets ":proc"
                // appended so the two can be told apart. For example, procedure calc and function
                // CALC leave the procedure named calc:proc. The functions branch below does the
                // mirror with ":func".
                DataTable functionTable = connection.GetSchema("functions", restrictions);
                foreach (DataRow row in table.Rows)
                {
                  foreach (DataRow functionRow in functionTable.Rows)
                  {
                    if (row["Name"] != null && functionRow["Name"] != null &&
                        string.Compare(row["Name"].ToString(), functionRow["Name"].ToString(), StringComparison.InvariantCultureIgnoreCase) == 0)
                      row["Name"] = row["Name"].ToString() + ":proc";
                  }
                }
              }
              break;
            case "functions":
              {
                DataTable procedureTable = connection.GetSchema("procedures", restrictions);
                foreach (DataRow row in table.Rows)
                {
                  foreach (DataRow procedureRow in procedureTable.Rows)
                  {
                    if (procedureRow["Name"] != null && row["Name"] != null &&
                        string.Compare(procedureRow["Name"].ToString(), row["Name"].ToString(), StringComparison.InvariantCultureIgnoreCase) == 0)
                      row["Name"] = row["Name"].ToString() + ":func";
                  }
                }
              }
              break;
            case "arguments":
              foreach (DataRow row in table.Rows)
              {
                // restrictions must have at least two entries here. When restrictions[1] is given,
                // every row with a routine name takes the routine name exactly as the caller wrote
                // it.
                if (!string.IsNullOrEmpty(restrictions[1]) && !string.IsNullOrEmpty((row["Routine"] as string)))
                  row["Routine"] = restrictions[1];

                // IsResult must hold a non-null bool. Such rows are renamed and marked ReturnValue
                // so they show as the routine's result.
                if ((bool)row["IsResult"])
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
    /// Adds Checksum, DelayKeyWrite, MaxRows, MinRows and PackKeys columns to the tables collection
    /// and fills them by parsing each row's CreateOptions text; the table is changed in place.
    /// </summary>
    private void SetVsTableProperties(ref DataTable table)
    {
      Dictionary<string, string> keywords = new Dictionary<string, string>();
      Dictionary<string, long> values = new Dictionary<string, long>();

      keywords.Add("Checksum", "checksum=");
      keywords.Add("DelayKeyWrite", "delay_key_write=");
      keywords.Add("MaxRows", "max_rows=");
      keywords.Add("MinRows", "min_rows=");
      keywords.Add("PackKeys", "pack_keys=");

      values.Add("Checksum", 0);
      values.Add("DelayKeyWrite", 0);
      values.Add("MaxRows", 0);
      values.Add("MinRows", 0);
      values.Add("PackKeys", 0);

      table.Columns.Add("Checksum", typeof(Boolean));
      table.Columns.Add("DelayKeyWrite", typeof(Boolean));
      table.Columns.Add("MaxRows", typeof(Int64));
      table.Columns.Add("MinRows", typeof(Int64));
      table.Columns.Add("PackKeys", typeof(Boolean));

      foreach (DataRow row in table.Rows)
      {
        // Values are reset for each row so options from one table don't carry into the next.
        foreach (string key in keywords.Keys) values[key] = 0;
        string options = null;
        if (row["CreateOptions"] != null && !(row["CreateOptions"] is DBNull))
          options = (string)row["CreateOptions"];
        if (!String.IsNullOrEmpty(options))
        {
          // Options are split on single spaces, and each keyword is matched case-insensitively
          // anywhere in a token; the number after the = is parsed. For example, "max_rows=100
          // pack_keys=1" gives MaxRows 100, PackKeys true, and zero or false for the rest.
          string[] keys = options.Split(' ');
          foreach (string key in keywords.Keys)
            for (int j = 0; j < keys.Length; j++)
            {
              int ind = keys[j].IndexOf(keywords[key], StringComparison.CurrentCultureIgnoreCase);
              if (ind > -1)
              {
                string val = keys[j].Substring(ind + keywords[key].Length);
                if (!String.IsNullOrEmpty(val))
                {
                  try
                  {
                    // A non-numeric value such as checksum=abc becomes 0 instead of failing the
                    // enumeration.
                    values[key] = Int64.Parse(val);
                    break;
                  }
                  catch
                  {
                    values[key] = 0;
                    break;
                  }
                }
                // An empty value after the = also counts as 0. Each break stops the search at the
                // first token that matches the keyword.
                values[key] = 0;
                break;
              }
            }
        }
        // The flags are true for any non-zero value, so checksum=2 also reads as true.
        row["Checksum"] = values["Checksum"] == 0 ? false : true;
        row["DelayKeyWrite"] = values["DelayKeyWrite"] == 0 ? false : true;
        row["PackKeys"] = values["PackKeys"] == 0 ? false : true;
        row["MaxRows"] = values["MaxRows"];
        row["MinRows"] = values["MinRows"];
      }
    }

    #region Private methods

    /// <summary>
    /// Packs a version like "5.0.51a" into major*10000 + minor*100 + patch: 5, then 5*100+0=500,
    /// then 500*100+51=50051. Non-digits after the patch are ignored. Any parse failure, such as a
    /// string without two dots, returns 40000.
    /// </summary>
    private static int GetServerVersion(string SServerVersion)
    {
      try
      {
        int n = SServerVersion.IndexOf(".", 0);
        int v = Convert.ToInt32(SServerVersion.Substring(0, n)); n++;
        int k = SServerVersion.IndexOf(".", n);
        v = (v * 100) + Convert.ToInt32(SServerVersion.Substring(n, k - n)); k++;
        int j = k;
        while ((j < SServerVersion.Length) && (Char.IsNumber(SServerVersion, j)) == true)
          j++;
        v = (v * 100) + Convert.ToInt32(SServerVersion.Substring(k, j - k));
        return v;
      }
      catch
      {
        return 40000;
      }
    }

    /// <summary>
    /// Gets metadata of result set of stored procedure
    /// </summary>
    /// <returns> DataTable with metadata</returns>
    internal static DataTable GetProcedureColumns(MySqlConnection connection, string[] restrictions, bool showAlert, out bool needColumns)
    {
      // The result table is built first so that cancel, error and success all return the same
      // column layout.
      DataTable schema = new DataTable("ProcedureColumns");
      schema.Columns.Add("Database", typeof(string));
      schema.Columns.Add("StoredProcedure", typeof(string));
      schema.Columns.Add("Name", typeof(string));
      schema.Columns.Add("Ordinal", typeof(int));
      schema.Columns.Add("Size", typeof(int));
      schema.Columns.Add("Precision", typeof(int));
      schema.Columns.Add("Scale", typeof(int));
      schema.Columns.Add("DataType", typeof(string));
      schema.Columns.Add("NativeDataType", typeof(string));
      schema.Columns.Add("ProviderDataType", typeof(int));
      schema.Columns.Add("Nullable", typeof(Boolean));
      schema.Columns.Add("IsLong", typeof(Boolean));

      // needColumns turns true only after the procedure has been executed and its result schema
      // read; every cancel or error path leaves it false.
      needColumns = false;

      try
      {
        string db = null;
        string spName = null;
        int resultRec = 0;

        // One restriction is the procedure name in the current database, and two put the database
        // first. A third selects which result set to describe, counted from zero.
        switch (restrictions.Length)
        {
          case 0: throw new NotSupportedException("Not enougn restrictions for requested metadata collection.");
          case 1:
            db = connection.Database;
            spName = MySqlUtils.QuoteIfNeed(restrictions[0]);
            restrictions = new string[] { db, spName };
            break;
          case 2:
            db = MySqlUtils.QuoteIfNeed(restrictions[0]);
            spName = MySqlUtils.QuoteIfNeed(restrictions[1]);
            break;
          case 3:
            db = MySqlUtils.QuoteIfNeed(restrictions[0]);
            spName = MySqlUtils.QuoteIfNeed(restrictions[1]);
            resultRec = int.Parse(restrictions[2]);
            break;
        }

        MySqlCommand sp = new MySqlCommand(db + "." + spName, connection);
        sp.CommandType = CommandType.StoredProcedure;
        // Parameters are read from the server so the user can be asked for values before the
        // procedure runs.
        MySqlCommandBuilder.DeriveParameters(sp);

        if (sp.Parameters.Count == 0)
        {

          // With no parameters the procedure runs without the parameter dialog. When showAlert is
          // set the user must confirm first, and No returns the empty table.
          if (showAlert && MessageBox.Show("In order to obtain metadata of procedure result set it is necessary to execute the procedure, which may cause database damage.\r\n  Procedure name: " + db + "." + spName + "\r\n  Do you wish to continue?", MySqlDataObjectEnumerator.caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            return schema;
        }
        else
        {
          // The dialog edits the parameter values on sp itself; Cancel returns the empty table
          // without running anything.
          ParametersDialog f = new ParametersDialog(new MySqlParametersFrame() { Command = sp });
          f.Text = caption;
          if (f.ShowDialog() == DialogResult.Cancel)
            return schema;
        }

        DataTable spShema;

        // The procedure really runs here. NextResult is called resultRec times to reach the
        // requested result set.
        using (MySqlDataReader reader = sp.ExecuteReader())
        {
          for (int i = 0; i < resultRec; i++)
            reader.NextResult();
          spShema = reader.GetSchemaTable();
        }

        if (spShema != null)
          foreach (DataRow info in spShema.Rows)
          {
            DataRow row = schema.NewRow();
            row["Database"] = db;
            row["StoredProcedure"] = spName;
            row["Name"] = info["ColumnName"];
            row["Ordinal"] = info["ColumnOrdinal"];
            row["Size"] = info["ColumnSize"];
            row["Precision"] = info["NumericPrecision"];
            row["Scale"] = info["NumericScale"];
            row["DataType"] = info["DataType"];
            // ProviderType is cast to MySqlType, and the enum name in lower case becomes the
            // native type text.
            row["NativeDataType"] = ((MySqlType)info["ProviderType"]).ToString().ToLowerInvariant();
            row["ProviderDataType"] = info["ProviderType"];
            row["IsLong"] = info["IsLong"];
            row["Nullable"] = info["AllowDBNull"];
            schema.Rows.Add(row);
          }

        needColumns = true;
        return schema;
      }
      catch (Exception ex)
      {
        // Any failure, including errors from deriving parameters or from execution, is shown to
        // the user. Rows are cleared so that an empty table is returned instead of a partial one
        // or an exception.
        MessageBox.Show(ex.Message, MySqlDataObjectEnumerator.caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        schema.Rows.Clear();
        return schema;
      }
    }

    /// <summary>
    /// Maps a MySQL type name, compared case-insensitively, to a placeholder value. Text types give
    /// an empty string, numeric types the int 0, date and time types DateTime.MinValue, and
    /// anything else null.
    /// </summary>
    private static object GetColumnValueByType(string dataType)
    {
      object ret = null;
      switch (Devart.Common.Utils.ToLowerInvariant(dataType))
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
        case "enum": ret = String.Empty;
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
        case "bool": ret = 0;
          break;

        case "date":
        case "timestamp":
        case "time":
          ret = DateTime.MinValue;
          break;
        default: ret = null;
          break;
      }
      return ret;
    }
    #endregion
  }

}
