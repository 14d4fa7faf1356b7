// Stands in for the MySQL provider's DbProviderFactory (invariant name Devart.Data.MySql); the
// classes it makes hand the wire work to MySqlConnector.
using System.Data.Common;

namespace Devart.Data.MySql
{
  public sealed class MySqlProviderFactory : DbProviderFactory
  {
    /// <summary>The instance DbProviderFactories looks for.</summary>
    public static readonly MySqlProviderFactory Instance = new MySqlProviderFactory();

    private MySqlProviderFactory()
    {
    }

    public override DbConnection CreateConnection() { return new MySqlConnection(); }
    public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
  }
}
