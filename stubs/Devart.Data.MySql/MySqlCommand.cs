// Stands in for the MySQL provider's MySqlCommand: builds a MySqlConnector command, which does
// the wire work.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Wire = MySqlConnector;

namespace Devart.Data.MySql
{
  public class MySqlCommand : DbCommand
  {
    private readonly MySqlParameterCollection parameters = new MySqlParameterCollection();

    public MySqlCommand(string commandText, MySqlConnection connection)
    {
      CommandText = commandText;
      Connection = connection;
    }

    #region Properties

    /// <summary>SQL text, or for a stored procedure its name as "db.proc" or "proc" (either part may be backtick-quoted).</summary>
    public override string CommandText { get; set; }
    public override int CommandTimeout { get; set; } = 30;
    public override CommandType CommandType { get; set; } = CommandType.Text;
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get; set; }
    public new MySqlConnection Connection { get; set; }
    public new MySqlParameterCollection Parameters { get { return parameters; } }

    protected override DbConnection DbConnection
    {
      get { return Connection; }
      set { Connection = (MySqlConnection)value; }
    }

    protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
    protected override DbTransaction DbTransaction { get; set; }

    #endregion

    #region Execution

    public new MySqlDataReader ExecuteReader()
    {
      return new MySqlDataReader(ToWire().ExecuteReader());
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
      return new MySqlDataReader(ToWire().ExecuteReader(behavior));
    }

    public override int ExecuteNonQuery()
    {
      using (Wire.MySqlCommand command = ToWire())
        return command.ExecuteNonQuery();
    }

    public override object ExecuteScalar()
    {
      using (Wire.MySqlCommand command = ToWire())
        return command.ExecuteScalar();
    }

    public override void Cancel() { throw new NotSupportedException(); }
    public override void Prepare() { }
    protected override DbParameter CreateDbParameter() { return new MySqlParameter(); }

    /// <summary>
    /// The procedure's database (the connection's when the name has one part) and name; a
    /// trailing ":proc", as the data tools tell same-named routines apart, is dropped.
    /// </summary>
    internal void GetProcedureName(out string database, out string procedure)
    {
      List<string> parts = MySqlUtils.SplitName(CommandText);
      procedure = parts[parts.Count - 1];
      if (procedure.EndsWith(":proc"))
        procedure = procedure.Substring(0, procedure.Length - 5);
      database = parts.Count > 1 ? parts[parts.Count - 2] : Connection.Database;
    }

    /// <summary>
    /// Text commands go as they are; a stored procedure runs as CALL db.proc(...), its output
    /// parameters passed through user variables set from their values first.
    /// </summary>
    private Wire.MySqlCommand ToWire()
    {
      Wire.MySqlCommand command = new Wire.MySqlCommand { Connection = Connection.Inner, CommandTimeout = CommandTimeout };
      if (CommandType != CommandType.StoredProcedure)
      {
        command.CommandText = CommandText;
        foreach (MySqlParameter p in parameters)
          command.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
        return command;
      }
      string database, procedure;
      GetProcedureName(out database, out procedure);
      StringBuilder set = new StringBuilder();
      List<string> args = new List<string>();
      for (int i = 0; i < parameters.Count; i++)
      {
        MySqlParameter p = parameters[i];
        if (p.Direction == ParameterDirection.ReturnValue)
          continue;
        command.Parameters.AddWithValue("@_p" + i, p.Value ?? DBNull.Value);
        if (p.Direction == ParameterDirection.Input)
          args.Add("@_p" + i);
        else
        {
          set.Append("SET @_v" + i + " = @_p" + i + "; ");
          args.Add("@_v" + i);
        }
      }
      command.CommandText = set + "CALL " + MySqlUtils.Quote(database) + "." + MySqlUtils.Quote(procedure) +
        "(" + string.Join(", ", args) + ")";
      return command;
    }

    #endregion
  }
}
