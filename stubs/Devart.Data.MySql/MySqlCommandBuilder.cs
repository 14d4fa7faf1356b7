// Stands in for the MySQL provider's MySqlCommandBuilder (DeriveParameters only); MySqlConnector
// runs the query.
using System;
using System.Data;
using Wire = MySqlConnector;

namespace Devart.Data.MySql
{
  /// <summary>
  /// This is a static class here, so it cannot be constructed or generate commands for a data
  /// adapter, unlike the provider's MySqlCommandBuilder, which derives from DbCommandBuilder.
  /// </summary>
  public static class MySqlCommandBuilder
  {
    private const string ParametersSql =
      "SELECT PARAMETER_NAME, PARAMETER_MODE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE" +
      " FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = @db AND SPECIFIC_NAME = @name" +
      " AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION";

    /// <summary>Replaces the stored-procedure command's parameters with those the server declares.</summary>
    public static void DeriveParameters(MySqlCommand command)
    {
      string database, procedure;
      command.GetProcedureName(out database, out procedure);
      command.Parameters.Clear();
      using (Wire.MySqlCommand query = new Wire.MySqlCommand(ParametersSql, command.Connection.Inner))
      {
        query.Parameters.AddWithValue("@db", database);
        query.Parameters.AddWithValue("@name", procedure);
        using (Wire.MySqlDataReader reader = query.ExecuteReader())
          while (reader.Read())
            command.Parameters.Add(new MySqlParameter
            {
              ParameterName = reader.GetString(0),
              Direction = reader.GetString(1) == "OUT" ? ParameterDirection.Output
                : reader.GetString(1) == "INOUT" ? ParameterDirection.InputOutput : ParameterDirection.Input,
              MySqlType = MySqlTypes.FromName(reader.GetString(2)),
              Size = reader.IsDBNull(3) ? 0 : (int)Math.Min(Convert.ToInt64(reader.GetValue(3)), int.MaxValue),
              Precision = reader.IsDBNull(4) ? (byte)0 : Convert.ToByte(reader.GetValue(4)),
              Scale = reader.IsDBNull(5) ? (byte)0 : Convert.ToByte(reader.GetValue(5))
            });
      }
    }
  }
}
