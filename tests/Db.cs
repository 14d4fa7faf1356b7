using System;
using System.Linq;

namespace Tests
{
  /// <summary>
  /// Connection settings of the throwaway MariaDB that scripts/db.sh starts, from the same
  /// environment variables with the same defaults: MYSQL_PORT (3307), MYSQL_PASSWORD (secret).
  /// </summary>
  public static class Db
  {
    private static string Setting(string name, string fallback)
    {
      string value = Environment.GetEnvironmentVariable(name);
      return string.IsNullOrEmpty(value) ? fallback : value;
    }

    public static string Port { get { return Setting("MYSQL_PORT", "3307"); } }
    public static string Password { get { return Setting("MYSQL_PASSWORD", "secret"); } }

    /// <summary>Host, Port, User Id, Password and Database (sample), as users write them.</summary>
    public static string ConnectionString { get { return ConnectionStringWithout(null); } }

    /// <summary>The connection string less one key, e.g. "Password" for a connect dialog to fill in.</summary>
    public static string ConnectionStringWithout(string key)
    {
      string[][] pairs =
      {
        new[] { "Host", "127.0.0.1" }, new[] { "Port", Port }, new[] { "User Id", "root" },
        new[] { "Password", Password }, new[] { "Database", "sample" }
      };
      return string.Join(";", pairs.Where(p => !string.Equals(p[0], key, StringComparison.OrdinalIgnoreCase))
        .Select(p => p[0] + "=" + p[1]));
    }
  }
}
