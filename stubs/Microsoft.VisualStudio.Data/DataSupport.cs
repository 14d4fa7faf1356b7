// Stand-in for Visual Studio's DDEX DataViewSupport and DataObjectSupport: a provider's XML
// description of its data tree (views) and of its object types, read from an embedded resource.
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Microsoft.VisualStudio.Data
{
  public class DataViewSupport
  {
    public DataViewSupport(string resourceName, Assembly assembly)
    {
      Xml = SupportXml.Load(resourceName, assembly);
    }

    public XmlDocument Xml { get; private set; }
  }

  public class DataObjectSupport
  {
    public DataObjectSupport(string resourceName, Assembly assembly)
    {
      Xml = SupportXml.Load(resourceName, assembly);
    }

    public XmlDocument Xml { get; private set; }
  }

  internal static class SupportXml
  {
    internal static XmlDocument Load(string resourceName, Assembly assembly)
    {
      using (Stream stream = assembly.GetManifestResourceStream(resourceName))
      {
        if (stream == null)
          throw new ArgumentException("Resource " + resourceName + " not found in " + assembly.GetName().Name + ".", "resourceName");
        XmlDocument document = new XmlDocument();
        document.Load(stream);
        return document;
      }
    }
  }
}
