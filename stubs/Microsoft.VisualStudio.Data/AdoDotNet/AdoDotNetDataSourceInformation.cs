// Stand-in for Visual Studio's DDEX AdoDotNetDataSourceInformation: data source information of
// an ADO.NET connection, starting with the server's version.
using System.Data;
using System.Data.Common;

namespace Microsoft.VisualStudio.Data.AdoDotNet
{
  public class AdoDotNetDataSourceInformation : DataSourceInformation
  {
    public AdoDotNetDataSourceInformation(DataConnection connection)
    {
      DbConnection providerConnection = connection == null ? null : connection.ConnectionSupport.ProviderObject as DbConnection;
      if (providerConnection != null && providerConnection.State == ConnectionState.Open)
        AddProperty("DataSourceVersion", providerConnection.ServerVersion);
    }
  }
}
