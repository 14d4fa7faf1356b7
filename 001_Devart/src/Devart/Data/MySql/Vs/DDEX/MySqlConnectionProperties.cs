using Microsoft.VisualStudio.Data.AdoDotNet;

namespace Devart.Data.MySql.Vs.DDEX
{
  /// <summary>
  /// Connection properties of the MySQL provider.
  /// </summary>
  internal class MySqlConnectionProperties : AdoDotNetConnectionProperties
  {
    public MySqlConnectionProperties()
      : base("Devart.Data.MySql")
    {
    }
  }
}
