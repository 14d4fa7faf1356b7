// Stands in for the MySQL provider's MySqlType enum; the wire work is MySqlConnector's.
using System;

namespace Devart.Data.MySql
{
  /// <summary>Server data types; each name, lowercased, is the server's type name where one exists.</summary>
  public enum MySqlType
  {
    TinyInt, SmallInt, Int, MediumInt, BigInt, Bit, Decimal, Float, Double, Year,
    Date, Time, DateTime, TimeStamp,
    VarChar, Char, TinyText, Text, MediumText, LongText, Enum, Set, Json,
    Blob, TinyBlob, MediumBlob, LongBlob, Binary, VarBinary, ByteArray, LongVarBinary,
    Geometry, Guid, RefCursor
  }

  internal static class MySqlTypes
  {
    /// <summary>Maps a server type name such as "int", "INT UNSIGNED" or "char(36)" to a MySqlType.</summary>
    public static MySqlType FromName(string name)
    {
      string s = (name ?? "").Trim().ToLowerInvariant();
      int end = s.IndexOfAny(new[] { ' ', '(' });
      if (end >= 0)
        s = s.Substring(0, end);
      switch (s)
      {
        case "integer": return MySqlType.Int;
        case "bool": case "boolean": return MySqlType.TinyInt;
        case "dec": case "numeric": case "fixed": case "newdecimal": return MySqlType.Decimal;
        case "real": return MySqlType.Double;
        case "uuid": return MySqlType.Guid;
        case "point": case "linestring": case "polygon": return MySqlType.Geometry;
      }
      MySqlType type;
      return Enum.TryParse(s, true, out type) ? type : MySqlType.VarChar;
    }
  }
}
