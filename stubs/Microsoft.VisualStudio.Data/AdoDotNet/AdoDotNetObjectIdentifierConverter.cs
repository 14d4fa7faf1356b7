// Stand-in for Visual Studio's DDEX AdoDotNetObjectIdentifierConverter: identifier conversion
// built from splitting the text into parts and unquoting or quoting each part.
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Data.AdoDotNet
{
  public class AdoDotNetObjectIdentifierConverter : DataObjectIdentifierConverter
  {
    public AdoDotNetObjectIdentifierConverter(DataConnection connection)
    {
    }

    #region Conversions

    public override object[] ConvertToIdentifier(string typeName, string identifier)
    {
      string[] parts = SplitIntoParts(typeName, identifier);
      object[] result = new object[parts.Length];
      for (int i = 0; i < parts.Length; i++)
        result[i] = UnformatPart(typeName, parts[i]);
      return result;
    }

    /// <summary>
    /// Joins the quoted non-null parts with dots, e.g. [null, "t 1"] gives the quoted "t 1" alone.
    /// </summary>
    public override string ConvertToString(string typeName, object[] identifier)
    {
      List<string> parts = new List<string>();
      foreach (object part in identifier)
        if (part != null)
          parts.Add(FormatPart(typeName, part, true));
      return string.Join(".", parts.ToArray());
    }

    #endregion

    #region Parts

    protected virtual string[] SplitIntoParts(string typeName, string identifier)
    {
      return identifier == null ? new string[0] : identifier.Split('.');
    }

    protected virtual object UnformatPart(string typeName, string identifierPart)
    {
      return identifierPart;
    }

    protected virtual string FormatPart(string typeName, object identifierPart, bool withQuotes)
    {
      return identifierPart == null ? null : identifierPart.ToString();
    }

    #endregion
  }
}
