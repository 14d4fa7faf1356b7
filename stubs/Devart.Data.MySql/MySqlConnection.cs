// Stands in for the MySQL provider's MySqlConnection: wraps MySqlConnector's connection, which
// does the wire work.
using System;
using System.Data;
using System.Data.Common;
using Wire = MySqlConnector;

namespace Devart.Data.MySql
{
  public class MySqlConnection : DbConnection
  {
    private readonly Wire.MySqlConnection inner = new Wire.MySqlConnection();
    private string connectionString = "";

    public MySqlConnection()
    {
    }

    public MySqlConnection(string connectionString)
    {
      ConnectionString = connectionString;
    }

    internal Wire.MySqlConnection Inner { get { return inner; } }

    #region Properties

    /// <summary>
    /// Keys as users write them (Host, Port, User Id, Password, Database). User variables are
    /// allowed on the wire so that procedure calls can pass output parameters through them.
    /// </summary>
    public override string ConnectionString
    {
      get { return connectionString; }
      set
      {
        connectionString = value ?? "";
        inner.ConnectionString = new Wire.MySqlConnectionStringBuilder(connectionString) { AllowUserVariables = true }.ConnectionString;
      }
    }

    public override string Database { get { return inner.Database; } }
    public override string DataSource { get { return inner.DataSource; } }
    public override string ServerVersion { get { return inner.ServerVersion; } }
    public override ConnectionState State { get { return inner.State; } }

    #endregion

    #region Methods

    public override void Open() { inner.Open(); }
    public override void Close() { inner.Close(); }
    public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }

    /// <summary>Answers the collections the data tools ask for from information_schema.</summary>
    public override DataTable GetSchema(string collectionName, string[] restrictionValues)
    {
      return MySqlSchema.Get(this, collectionName, restrictionValues ?? new string[0]);
    }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
      throw new NotSupportedException();
    }

    protected override DbCommand CreateDbCommand()
    {
      return new MySqlCommand("", this);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        inner.Dispose();
      base.Dispose(disposing);
    }

    #endregion
  }
}
