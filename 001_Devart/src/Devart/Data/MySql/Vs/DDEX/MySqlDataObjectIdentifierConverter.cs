/*
 * Splits MySQL object identifiers into parts and converts single parts between quoted and plain
 * form for the Visual Studio data tools. SplitIntoParts sizes its result from
 * MySqlDataObjectIdentifierResolver.GetPartCount and cuts the text on dots outside backtick or
 * double-quote quoting. It then right-aligns the parts so that missing leading parts are null.
 * Parts keep their quotes until UnformatPart strips them and undoes doubled quote characters.
 * FormatPart turns a part back into text, quoting through MySqlUtils.QuoteIfNeed when asked.
 */
using System;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;

namespace Devart.Data.MySql.Vs.DDEX
{
  internal class MySqlDataObjectIdentifierConverter : AdoDotNetObjectIdentifierConverter
  {
    DataConnection connection;

    #region Constructor
    public MySqlDataObjectIdentifierConverter(DataConnection site)
      : base(site)
    {
      connection = site;
    }
    #endregion

    #region Methods

    protected override string[] SplitIntoParts(string typeName, string identifier)
    {
      if (typeName == null) throw new ArgumentNullException("typeName");
      string[] parts = null;
      int partCount = MySqlDataObjectIdentifierResolver.GetPartCount(typeName);
      // Type names the resolver doesn't list get -1 and are rejected.
      if (partCount == -1)
        throw new NotSupportedException("Type " + typeName + " is not supported.");
      // Array length comes from the part count, e.g. 4 for Column, so more dots than that throw
      // FormatException.
      parts = new string[partCount];

      if (identifier != null)
      {
        int part = 0;
        int partStart = 0;
        int i = 0;
        // quote holds the quote character currently open, or '\0' outside quotes; a quote of the
        // other kind inside it is ordinary text.
        char quote = '\0';
        for (; i < identifier.Length; i++)
        {
          if (identifier[i] == '`' && quote == 0)
          {
            quote = '`';
          }
          else if (identifier[i] == '`' && quote == '`')
          {
            // A doubled quote inside a quoted part is an escaped quote, so the second character is
            // skipped and the part stays open.
            if (i < identifier.Length - 1 && identifier[i + 1] == '`')
              i++;
            else
              quote = '\0';
          }
          else if (identifier[i] == '"' && quote == 0)
          {
            quote = '"';
          }
          else if (identifier[i] == '"' && quote == '"')
          {
            if (i < identifier.Length - 1 && identifier[i + 1] == '"')
              i++;
            else
              quote = '\0';
          }
          else if (identifier[i] == '.' && quote == 0)
          {
            if (part == parts.Length)
              throw new FormatException();

            parts[part] = identifier.Substring(partStart, i - partStart);
            part++;
            partStart = i + 1;

          }
        }
        // The text after the last unquoted dot becomes the final part; an empty identifier leaves
        // every part null.
        if (identifier.Length > 0)
        {
          if (part == parts.Length)
            throw new FormatException();
          parts[part] = identifier.Substring(partStart);
        }
      }
      int count = 0;
      // Counts trailing nulls, then shifts the filled parts right by that many. For example,
      // "db.t.c" for a four-part Column gives [db, t, c, null], then [null, db, t, c].
      for (int i = parts.Length - 1; i >= 0; i--)
      {
        if (parts[i] != null)
          break;
        count++;
      }

      string[] temp = parts;
      parts = new string[temp.Length];
      Array.Copy(temp, 0, parts, count, parts.Length - count);
      return parts;
    }

    protected override object UnformatPart(string typeName, string identifierPart)
    {
      if (identifierPart == null)
        return null;
      string identifier = identifierPart.Trim();
      // Surrounding whitespace is trimmed first. For example, "`a``b`" unquotes to a`b, while a
      // lone backtick throws FormatException.
      if (identifier.StartsWith("`"))
      {
        if (identifier.Length < 2 || !identifier.EndsWith("`"))
          throw new FormatException("Finish quote not found.");
        return identifier.Substring(1, identifier.Length - 2).Replace("``", "`");
      }
      else if (identifier.StartsWith("\""))
      {
        if (identifier.Length < 2 || !identifier.EndsWith("\""))
          throw new FormatException("Finish quote not found.");
        return identifier.Substring(1, identifier.Length - 2).Replace("\"\"", "\"");
      }
      return identifier;
    }

    protected override string FormatPart(string typeName, object identifierPart, bool withQuotes)
    {
      // A null part formats as an empty string.
      if (identifierPart == null)
        return String.Empty;

      if (withQuotes)
        return MySqlUtils.QuoteIfNeed(identifierPart.ToString());

      return identifierPart.ToString();
    }

    #endregion
  }
}
