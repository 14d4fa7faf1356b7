// Stand-in for Visual Studio's DDEX AdoDotNetConnectionProperties: connection properties kept in
// the connection string builder of the ADO.NET provider registered under an invariant name.
using System.Data.Common;

namespace Microsoft.VisualStudio.Data.AdoDotNet
{
  public class AdoDotNetConnectionProperties : DataConnectionProperties
  {
    private readonly DbConnectionStringBuilder builder;

    public AdoDotNetConnectionProperties(string invariantName)
    {
      builder = DbProviderFactories.GetFactory(invariantName).CreateConnectionStringBuilder();
    }

    /// <summary>
    /// Null for a property not set; setting null or an empty string removes it.
    /// </summary>
    public override object this[string propertyName]
    {
      get
      {
        object value;
        return builder.TryGetValue(propertyName, out value) ? value : null;
      }
      set
      {
        if (value == null || value as string == "")
          builder.Remove(propertyName);
        else
          builder[propertyName] = value;
      }
    }

    public override void Parse(string connectionString)
    {
      builder.ConnectionString = connectionString;
    }

    public override string ToFullString()
    {
      return builder.ConnectionString;
    }
  }
}
