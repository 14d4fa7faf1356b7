using System;
using System.Collections;
using System.Globalization;

namespace Devart.Common
{
  /// <summary>
  /// String and table helpers shared by both generations of the integration.
  /// </summary>
  public static class Utils
  {
    #region Strings

    public static bool IsEmpty(string value)
    {
      return string.IsNullOrEmpty(value);
    }

    public static string ToLowerInvariant(string value)
    {
      return value == null ? null : value.ToLower(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Names compare equal without regard to case, in the invariant culture.
    /// </summary>
    public static bool CompareInvariant(string a, string b)
    {
      return string.Compare(a, b, true, CultureInfo.InvariantCulture) == 0;
    }

    /// <summary>
    /// Keeps the first parts of a dotted version: "9.3.10" with 2 gives "9.3".
    /// </summary>
    public static string TruncateVersion(string version, int parts)
    {
      string[] items = version.Split('.');
      return items.Length <= parts ? version : string.Join(".", items, 0, parts);
    }

    #endregion

    #region Tables

    public static Hashtable CreateHashtable(bool caseInsensitive)
    {
      return caseInsensitive ? new Hashtable(StringComparer.InvariantCultureIgnoreCase) : new Hashtable();
    }

    #endregion
  }
}
