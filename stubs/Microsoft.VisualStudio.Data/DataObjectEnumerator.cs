// Stand-in for Visual Studio's DDEX DataObjectEnumerator: lists the objects of one type for the
// data tree, as a DataReader.
namespace Microsoft.VisualStudio.Data
{
  public abstract class DataObjectEnumerator
  {
    /// <summary>
    /// The connection to enumerate on; the host sets it before enumerating.
    /// </summary>
    public DataConnection Connection { get; set; }

    public abstract DataReader EnumerateObjects(string typeName, object[] items, object[] restrictions,
        string sort, object[] parameters);
  }
}
