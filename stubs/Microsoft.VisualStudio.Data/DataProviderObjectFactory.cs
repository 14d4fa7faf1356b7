// Stand-in for Visual Studio's DDEX DataProviderObjectFactory: makes a provider's objects
// (connection support, connection UI, connection properties) by the framework type asked for.
using System;

namespace Microsoft.VisualStudio.Data
{
  public abstract class DataProviderObjectFactory
  {
    /// <summary>
    /// Null when the provider has no object of that type.
    /// </summary>
    public virtual object CreateObject(Type objType)
    {
      return null;
    }
  }
}
