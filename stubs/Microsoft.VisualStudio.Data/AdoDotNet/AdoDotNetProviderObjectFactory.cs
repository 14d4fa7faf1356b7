// Stand-in for Visual Studio's DDEX AdoDotNetProviderObjectFactory: the object factory base of
// providers built on ADO.NET.
namespace Microsoft.VisualStudio.Data.AdoDotNet
{
  public class AdoDotNetProviderObjectFactory : DataProviderObjectFactory
  {
  }
}
