// Stand-in for Visual Studio's DDEX DataObjectIdentifierConverter and
// DataObjectIdentifierResolver: turn an object's identifier parts into text and back, and
// resolve identifiers for a type.
namespace Microsoft.VisualStudio.Data
{
  public abstract class DataObjectIdentifierConverter
  {
    public abstract object[] ConvertToIdentifier(string typeName, string identifier);

    public abstract string ConvertToString(string typeName, object[] identifier);
  }

  public abstract class DataObjectIdentifierResolver
  {
  }
}
