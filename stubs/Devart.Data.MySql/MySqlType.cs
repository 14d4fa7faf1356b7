// Stands in for the MySQL provider's MySqlType enum; the wire work is MySqlConnector's.
using System;
using System.Data;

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

    public static DbType ToDbType(MySqlType type)
    {
      switch (type)
      {
        case MySqlType.TinyInt: return DbType.SByte;
        case MySqlType.SmallInt: case MySqlType.Year: return DbType.Int16;
        case MySqlType.Int: case MySqlType.MediumInt: return DbType.Int32;
        case MySqlType.BigInt: return DbType.Int64;
        case MySqlType.Bit: return DbType.UInt64;
        case MySqlType.Decimal: return DbType.Decimal;
        case MySqlType.Float: return DbType.Single;
        case MySqlType.Double: return DbType.Double;
        case MySqlType.Date: return DbType.Date;
        case MySqlType.Time: return DbType.Time;
        case MySqlType.DateTime: case MySqlType.TimeStamp: return DbType.DateTime;
        case MySqlType.Char: return DbType.StringFixedLength;
        case MySqlType.Guid: return DbType.Guid;
        case MySqlType.RefCursor: return DbType.Object;
        case MySqlType.Blob: case MySqlType.TinyBlob: case MySqlType.MediumBlob: case MySqlType.LongBlob:
        case MySqlType.Binary: case MySqlType.VarBinary: case MySqlType.ByteArray:
        case MySqlType.LongVarBinary: case MySqlType.Geometry: return DbType.Binary;
        default: return DbType.String;
      }
    }

    /// <summary>The first MySqlType (in declaration order) with this DbType; VarChar when none has it.</summary>
    public static MySqlType FromDbType(DbType dbType)
    {
      foreach (MySqlType type in Enum.GetValues(typeof(MySqlType)))
        if (ToDbType(type) == dbType)
          return type;
      return MySqlType.VarChar;
    }
  }
}
