using Microsoft.VisualStudio.Data;

namespace Devart.Data.MySql.Vs.DDEX
{
  /// <summary>
  /// The object types, their collections, restrictions and enumerator, read from the embedded
  /// MySqlDataObjectSupport.xml.
  /// </summary>
  internal class MySqlDataObjectSupport : DataObjectSupport
  {
    public MySqlDataObjectSupport()
      : base("MySqlDataObjectSupport.xml", typeof(MySqlDataObjectSupport).Assembly)
    {
    }
  }
}
