// Stand-in for Visual Studio's DDEX DataConnection: the host's handle on one open data
// connection, made over a provider's connection support.
using System;
using System.Threading;

namespace Microsoft.VisualStudio.Data
{
  public class DataConnection
  {
    #region Constructor

    /// <summary>
    /// What the host does to make a connection: the support gets this connection as its site and
    /// the connection string.
    /// </summary>
    public DataConnection(DataConnectionSupport connectionSupport, string connectionString)
    {
      if (connectionSupport == null)
        throw new ArgumentNullException("connectionSupport");
      ConnectionSupport = connectionSupport;
      connectionSupport.Site = this;
      connectionSupport.ConnectionString = connectionString;
    }

    #endregion

    #region Members

    public DataConnectionSupport ConnectionSupport { get; private set; }

    public bool Open(bool doPromptCheck)
    {
      return ConnectionSupport.Open(doPromptCheck);
    }

    public object GetService(Type serviceType)
    {
      return ConnectionSupport.GetService(serviceType);
    }

    /// <summary>
    /// Gives the provider's own connection object and holds it for this thread until
    /// UnlockProviderObject.
    /// </summary>
    public object GetLockedProviderObject()
    {
      object providerObject = ConnectionSupport.ProviderObject;
      Monitor.Enter(providerObject);
      return providerObject;
    }

    public void UnlockProviderObject()
    {
      Monitor.Exit(ConnectionSupport.ProviderObject);
    }

    #endregion
  }
}
