/*
 * Checks the MySQL provider package's about-box answers, Utils.TruncateVersion, and the keyword
 * and special-token tables of the PartB assembly.
 */
extern alias PartB;
using Devart.Common;
using Microsoft.VisualStudio.Shell.Interop;
using Xunit;
using KeywordTables = PartB::Devart.Data.MySql.MySqlKeywordTables;

namespace Tests
{
  public class PackageTests
  {
    [Fact]
    public void AboutBoxAnswersFromTheProvidersOverrides()
    {
      IVsInstalledProduct product = new Devart.Data.MySql.Vs.MySqlDataProviderPackage();
      string name, details, id;
      // OfficialName returns 0, the COM S_OK result; the details must begin with the name followed
      // by CRLF.
      Assert.Equal(0, product.OfficialName(out name));
      product.ProductDetails(out details);
      product.ProductID(out id);
      Assert.Equal("Devart dotConnect for MySQL", name);
      Assert.StartsWith(name + "\r\nCopyright", details);
      Assert.Equal("9.3.10.0", id);
    }

    [Theory]
    [InlineData("9.3.10", 2, "9.3")]
    [InlineData("9.3", 3, "9.3")]
    public void TruncateVersionKeepsTheFirstParts(string version, int parts, string expected)
    {
      Assert.Equal(expected, Utils.TruncateVersion(version, parts));
    }

    [Fact]
    public void KeywordTablesJoinTheSharedAndTheMySqlEntries()
    {
      // The token numbers are pinned as they stand, and "limit" must map to the table's own
      // LimitToken constant.
      Assert.Equal(1025, KeywordTables.KeywordTokens["select"]);
      Assert.Equal(KeywordTables.LimitToken, KeywordTables.KeywordTokens["limit"]);
      Assert.Equal(55, KeywordTables.KeywordTokens["describe"]);
      Assert.Equal(9993, KeywordTables.SpecialTokens["'"]);
      Assert.Equal(10002, KeywordTables.SpecialTokens["`"]);
    }
  }
}
