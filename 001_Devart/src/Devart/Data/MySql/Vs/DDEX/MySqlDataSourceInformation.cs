/*
 * Describes MySQL's SQL dialect to the Visual Studio data tools by registering fixed properties
 * when constructed: backtick identifier quoting with dot-separated parts, catalogs but no schemas,
 * and a colon parameter prefix that is not part of parameter names.
 */
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;

namespace Devart.Data.MySql.Vs.DDEX
{
  internal class MySqlDataSourceInformation : AdoDotNetDataSourceInformation
  {
    #region Constructor
    public MySqlDataSourceInformation(DataConnection site)
      : base(site)
    {
      AddProperty("SupportsAnsi92Sql", true);
      AddProperty("SupportsQuotedIdentifierParts", true);

      AddProperty("IdentifierOpenQuote", "`");
      AddProperty("IdentifierCloseQuote", "`");
      AddProperty("ServerSeparator", ".");

      AddProperty("CatalogSupported", true);
      AddProperty("CatalogSupportedInDml", true);
      AddProperty("SchemaSupported", false);
      AddProperty("SchemaSupportedInDml", false);

      AddProperty("ParameterPrefix", ":");
      AddProperty("ParameterPrefixInName", false);
    }
    #endregion   
  }
}
