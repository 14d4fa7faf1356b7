// Stand-in for Visual Studio's DDEX AdoDotNetConnectionSupport: connection support over the
// ADO.NET provider registered under an invariant name.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.VisualStudio.Data.AdoDotNet
{
  public abstract class AdoDotNetConnectionSupport : DataConnectionSupport
  {
    private readonly string invariantName;
    private DbConnection connection;

    #region Constructor

    public AdoDotNetConnectionSupport(string invariantName)
    {
      this.invariantName = invariantName;
    }

    #endregion

    #region Connection

    /// <summary>
    /// The provider's DbConnection, made through its registered factory on first use.
    /// </summary>
    public override object ProviderObject
    {
      get
      {
        if (connection == null)
          connection = DbProviderFactories.GetFactory(invariantName).CreateConnection();
        return connection;
      }
    }

    public override string ConnectionString
    {
      get { return ((DbConnection)ProviderObject).ConnectionString; }
      set { ((DbConnection)ProviderObject).ConnectionString = value; }
    }

    /// <summary>
    /// Opens the provider connection unless it is open; a failure goes to the caller.
    /// </summary>
    public override bool Open(bool doPromptCheck)
    {
      DbConnection providerConnection = (DbConnection)ProviderObject;
      if (providerConnection.State != ConnectionState.Open)
        providerConnection.Open();
      return true;
    }

    #endregion

    #region Services

    protected override object GetServiceImpl(Type serviceType)
    {
      if (serviceType == typeof(DataObjectIdentifierConverter))
        return CreateObjectIdentifierConverter();
      return base.GetServiceImpl(serviceType);
    }

    protected abstract DataSourceInformation CreateDataSourceInformation();

    protected abstract DataObjectIdentifierConverter CreateObjectIdentifierConverter();

    #endregion
  }
}
