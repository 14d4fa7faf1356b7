// Stands in for the MySQL provider's MySqlUtils; the wire work is MySqlConnector's.
using System;
using System.Collections.Generic;
using System.Text;

namespace Devart.Data.MySql
{
  public static class MySqlUtils
  {
    /// <summary>Backtick-quotes a name (doubling backticks inside) unless it is a plain identifier.</summary>
    public static string QuoteIfNeed(string name)
    {
      if (name == null)
        return null;
      bool plain = name.Length > 0 && !char.IsDigit(name[0]);
      foreach (char c in name)
        if (!(c == '_' || c == '$' || (c < 128 && char.IsLetterOrDigit(c))))
          plain = false;
      return plain ? name : Quote(name);
    }

    /// <summary>
    /// Packs "major.minor.patch..." into major*10000 + minor*100 + patch, e.g. "5.7.31-log" gives
    /// 50731. MariaDB's "5.5.5-" prefix is skipped; a null or unreadable version gives 0.
    /// </summary>
    public static int GetServerVersion(string version)
    {
      if (version == null)
        return 0;
      if (version.StartsWith("5.5.5-") && version.Length > 6 && char.IsDigit(version[6]))
        version = version.Substring(6);
      string[] parts = version.Split('.');
      int result = 0;
      for (int p = 0; p < 3; p++)
      {
        string part = p < parts.Length ? parts[p] : "";
        int digits = 0;
        while (digits < part.Length && digits < 4 && char.IsDigit(part[digits]))
          digits++;
        if (p == 0 && digits == 0)
          return 0;
        result = result * 100 + (digits == 0 ? 0 : int.Parse(part.Substring(0, digits)));
      }
      return result;
    }

    /// <summary>Splits "a.b" on dots outside backticks, unquoting each part.</summary>
    internal static List<string> SplitName(string name)
    {
      List<string> parts = new List<string>();
      StringBuilder part = new StringBuilder();
      bool quoted = false;
      for (int i = 0; i < name.Length; i++)
      {
        char c = name[i];
        if (c == '`' && quoted && i + 1 < name.Length && name[i + 1] == '`')
          part.Append(name[++i]);
        else if (c == '`')
          quoted = !quoted;
        else if (c == '.' && !quoted)
        {
          parts.Add(part.ToString().Trim());
          part.Clear();
        }
        else
          part.Append(c);
      }
      parts.Add(part.ToString().Trim());
      return parts;
    }

    internal static string Quote(string name)
    {
      return "`" + name.Replace("`", "``") + "`";
    }
  }
}
