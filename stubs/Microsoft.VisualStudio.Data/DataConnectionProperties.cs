// Stand-in for Visual Studio's DDEX DataConnectionProperties: a connection string's properties
// by name, as the connect dialog edits them.
namespace Microsoft.VisualStudio.Data
{
  public abstract class DataConnectionProperties
  {
    public abstract object this[string propertyName] { get; set; }

    public abstract void Parse(string connectionString);

    public abstract string ToFullString();
  }
}
