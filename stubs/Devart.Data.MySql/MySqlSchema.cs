// Stands in for the MySQL provider's metadata collections: parameterized information_schema
// queries that MySqlConnector runs.
using System;
using System.Data;
using Wire = MySqlConnector;

namespace Devart.Data.MySql
{
  internal static class MySqlSchema
  {
    #region Queries
    // @r0, @r1.. are the restrictions in order (a null one matches anything), then a routine type.
    private const string Tables =
      "SELECT TABLE_SCHEMA AS `Database`, TABLE_NAME AS Name, TABLE_TYPE AS Type, ENGINE AS Engine," +
      " CREATE_OPTIONS AS CreateOptions, TABLE_COMMENT AS Comment FROM information_schema.TABLES" +
      " WHERE TABLE_TYPE NOT LIKE '%VIEW' AND (@r0 IS NULL OR TABLE_SCHEMA = @r0) AND (@r1 IS NULL OR TABLE_NAME = @r1)" +
      " ORDER BY 1, 2";
    private const string Views =
      "SELECT TABLE_SCHEMA AS `Database`, TABLE_NAME AS Name FROM information_schema.VIEWS" +
      " WHERE (@r0 IS NULL OR TABLE_SCHEMA = @r0) AND (@r1 IS NULL OR TABLE_NAME = @r1) ORDER BY 1, 2";
    private const string Routines =
      "SELECT ROUTINE_SCHEMA AS `Database`, ROUTINE_NAME AS Name FROM information_schema.ROUTINES" +
      " WHERE ROUTINE_TYPE = @r2 AND (@r0 IS NULL OR ROUTINE_SCHEMA = @r0) AND (@r1 IS NULL OR ROUTINE_NAME = @r1)" +
      " ORDER BY 1, 2";
    private const string Arguments =
      "SELECT SPECIFIC_SCHEMA AS `Database`, SPECIFIC_NAME AS Routine, PARAMETER_NAME AS Name," +
      " ORDINAL_POSITION AS Ordinal, CASE PARAMETER_MODE WHEN 'IN' THEN 'Input' WHEN 'OUT' THEN 'Output'" +
      " WHEN 'INOUT' THEN 'InputOutput' ELSE 'ReturnValue' END AS Direction, DATA_TYPE AS DataType," +
      " CHARACTER_MAXIMUM_LENGTH AS Length, NUMERIC_PRECISION AS `Precision`, NUMERIC_SCALE AS Scale," +
      " ORDINAL_POSITION = 0 AS IsResult FROM information_schema.PARAMETERS" +
      " WHERE (@r0 IS NULL OR SPECIFIC_SCHEMA = @r0) AND (@r1 IS NULL OR SPECIFIC_NAME = @r1)" +
      " AND (@r2 IS NULL OR PARAMETER_NAME = @r2) AND (@r3 IS NULL OR ROUTINE_TYPE = @r3)" +
      " ORDER BY 1, 2, ROUTINE_TYPE, 4";
    // {0} names the owner item (Table or View); {1} may join what keeps only views.
    private const string ColumnsOf =
      "SELECT c.TABLE_SCHEMA AS `Database`, c.TABLE_NAME AS `{0}`, c.COLUMN_NAME AS Name," +
      " c.ORDINAL_POSITION AS Ordinal, c.DATA_TYPE AS DataType, c.CHARACTER_MAXIMUM_LENGTH AS Length," +
      " c.NUMERIC_PRECISION AS `Precision`, c.NUMERIC_SCALE AS Scale, c.IS_NULLABLE = 'YES' AS Nullable" +
      " FROM information_schema.COLUMNS c {1}" +
      " WHERE (@r0 IS NULL OR c.TABLE_SCHEMA = @r0) AND (@r1 IS NULL OR c.TABLE_NAME = @r1)" +
      " AND (@r2 IS NULL OR c.COLUMN_NAME = @r2) ORDER BY 1, 2, 4";
    private static readonly string Columns = string.Format(ColumnsOf, "Table", "");
    private static readonly string ViewColumns = string.Format(ColumnsOf, "View", "JOIN information_schema.VIEWS v" +
      " ON v.TABLE_SCHEMA = c.TABLE_SCHEMA AND v.TABLE_NAME = c.TABLE_NAME");
    private const string Indexes =
      "SELECT DISTINCT TABLE_SCHEMA AS `Database`, TABLE_NAME AS `Table`, INDEX_NAME AS Name" +
      " FROM information_schema.STATISTICS WHERE (@r0 IS NULL OR TABLE_SCHEMA = @r0)" +
      " AND (@r1 IS NULL OR TABLE_NAME = @r1) AND (@r2 IS NULL OR INDEX_NAME = @r2) ORDER BY 1, 2, 3";
    private const string IndexColumns =
      "SELECT TABLE_SCHEMA AS `Database`, TABLE_NAME AS `Table`, INDEX_NAME AS `Index`, COLUMN_NAME AS Name," +
      " SEQ_IN_INDEX AS Ordinal FROM information_schema.STATISTICS WHERE (@r0 IS NULL OR TABLE_SCHEMA = @r0)" +
      " AND (@r1 IS NULL OR TABLE_NAME = @r1) AND (@r2 IS NULL OR INDEX_NAME = @r2)" +
      " AND (@r3 IS NULL OR COLUMN_NAME = @r3) ORDER BY 1, 2, 3, 5";
    private const string ForeignKeys =
      "SELECT CONSTRAINT_SCHEMA AS `Database`, TABLE_NAME AS `Table`, CONSTRAINT_NAME AS Name," +
      " REFERENCED_TABLE_NAME AS ReferencedTable FROM information_schema.REFERENTIAL_CONSTRAINTS" +
      " WHERE (@r0 IS NULL OR CONSTRAINT_SCHEMA = @r0) AND (@r1 IS NULL OR TABLE_NAME = @r1)" +
      " AND (@r2 IS NULL OR CONSTRAINT_NAME = @r2) ORDER BY 1, 2, 3";
    private const string FullForeignKeyColumns =
      "SELECT TABLE_SCHEMA AS `Database`, TABLE_NAME AS `Table`, CONSTRAINT_NAME AS `Constraint`," +
      " COLUMN_NAME AS Name, ORDINAL_POSITION AS Ordinal, REFERENCED_TABLE_SCHEMA AS ReferencedDatabase," +
      " REFERENCED_TABLE_NAME AS ReferencedTable, REFERENCED_COLUMN_NAME AS ReferencedColumn" +
      " FROM information_schema.KEY_COLUMN_USAGE WHERE REFERENCED_TABLE_NAME IS NOT NULL" +
      " AND (@r0 IS NULL OR TABLE_SCHEMA = @r0) AND (@r1 IS NULL OR TABLE_NAME = @r1)" +
      " AND (@r2 IS NULL OR CONSTRAINT_NAME = @r2) ORDER BY 1, 2, 3, 5";
    #endregion

    public static DataTable Get(MySqlConnection connection, string collection, string[] r)
    {
      Func<int, string> arg = i => i < r.Length ? r[i] : null;
      switch (collection.ToLowerInvariant())
      {
        case "tables": return Query(connection, "Tables", Tables, arg(0), arg(1));
        case "views": return Query(connection, "Views", Views, arg(0), arg(1));
        case "procedures": return Query(connection, "Procedures", Routines, arg(0), arg(1), "PROCEDURE");
        case "functions": return Query(connection, "Functions", Routines, arg(0), arg(1), "FUNCTION");
        case "arguments":
          {
            // "name:proc" and "name:func" pick the procedure or the function of that name.
            string routine = arg(1), kind = null;
            if (routine != null && (routine.EndsWith(":proc") || routine.EndsWith(":func")))
            {
              kind = routine.EndsWith(":proc") ? "PROCEDURE" : "FUNCTION";
              routine = routine.Substring(0, routine.Length - 5);
            }
            return Query(connection, "Arguments", Arguments, arg(0), routine, arg(2), kind);
          }
        case "columns": return Query(connection, "Columns", Columns, arg(0), arg(1), arg(2));
        case "viewcolumns": return Query(connection, "ViewColumns", ViewColumns, arg(0), arg(1), arg(2));
        case "indexes": return Query(connection, "Indexes", Indexes, arg(0), arg(1), arg(2));
        case "indexcolumns": return Query(connection, "IndexColumns", IndexColumns, arg(0), arg(1), arg(2), arg(3));
        case "foreignkeys": return Query(connection, "ForeignKeys", ForeignKeys, arg(0), arg(1), arg(2));
        case "fullforeignkeycolumns":
          return Query(connection, "FullForeignKeyColumns", FullForeignKeyColumns, arg(0), arg(1), arg(2));
        // Every other collection throws here, MetaDataCollections included, which
        // DbConnection.GetSchema() with no arguments asks for; the provider answers that
        // collection with the list of collections it supports.
        default: throw new ArgumentException("The metadata collection '" + collection + "' is not supported.");
      }
    }

    /// <summary>Runs the query with @r0.. bound to args into a plain table; IsResult and Nullable become bool.</summary>
    private static DataTable Query(MySqlConnection connection, string name, string sql, params string[] args)
    {
      DataTable table = new DataTable(name);
      using (Wire.MySqlCommand command = new Wire.MySqlCommand(sql, connection.Inner))
      {
        for (int i = 0; i < args.Length; i++)
          command.Parameters.AddWithValue("@r" + i, (object)args[i] ?? DBNull.Value);
        using (Wire.MySqlDataReader reader = command.ExecuteReader())
        {
          for (int i = 0; i < reader.FieldCount; i++)
            table.Columns.Add(reader.GetName(i), IsBool(reader.GetName(i)) ? typeof(bool) : reader.GetFieldType(i));
          while (reader.Read())
          {
            DataRow row = table.NewRow();
            for (int i = 0; i < reader.FieldCount; i++)
              row[i] = reader.IsDBNull(i) ? DBNull.Value : IsBool(reader.GetName(i)) ? Convert.ToBoolean(reader.GetValue(i)) : reader.GetValue(i);
            table.Rows.Add(row);
          }
        }
      }
      return table;
    }

    private static bool IsBool(string column)
    {
      return column == "IsResult" || column == "Nullable";
    }
  }
}
