using Microsoft.VisualStudio.Data;

namespace Devart.Data.MySql.Vs.DDEX
{
  /// <summary>
  /// The data tree's folders, read from the embedded MySqlDataViewSupport.xml.
  /// </summary>
  internal class MySqlDataViewSupport : DataViewSupport
  {
    public MySqlDataViewSupport()
      : base("MySqlDataViewSupport.xml", typeof(MySqlDataViewSupport).Assembly)
    {
    }
  }
}
