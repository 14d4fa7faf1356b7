// Stand-in for Visual Studio's DDEX DataSourceInformation and DataSourceVersionComparer: named
// facts about the data source, and the ordering of its version strings.
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Data
{
  public abstract class DataSourceInformation
  {
    private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

    protected void AddProperty(string name, object value)
    {
      properties[name] = value;
    }

    /// <summary>
    /// The value of a property by name; null when it was never added.
    /// </summary>
    public object this[string propertyName]
    {
      get
      {
        object value;
        return properties.TryGetValue(propertyName, out value) ? value : null;
      }
    }

    public ICollection<string> PropertyNames
    {
      get { return properties.Keys; }
    }
  }

  public abstract class DataSourceVersionComparer : IComparer<string>
  {
    public abstract int Compare(string versionA, string versionB);
  }
}
