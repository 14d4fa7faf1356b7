// Stand-in for Visual Studio's DDEX DataConnectionSupport: the provider's side of a data
// connection (open it, its connection string and provider object, its services).
using System;

namespace Microsoft.VisualStudio.Data
{
  public abstract class DataConnectionSupport : IServiceProvider
  {
    /// <summary>
    /// The DataConnection this support serves; set when the host makes the connection.
    /// </summary>
    public object Site { get; set; }

    public abstract string ConnectionString { get; set; }

    public abstract object ProviderObject { get; }

    public abstract bool Open(bool doPromptCheck);

    public object GetService(Type serviceType)
    {
      return GetServiceImpl(serviceType);
    }

    protected virtual object GetServiceImpl(Type serviceType)
    {
      return null;
    }
  }
}
