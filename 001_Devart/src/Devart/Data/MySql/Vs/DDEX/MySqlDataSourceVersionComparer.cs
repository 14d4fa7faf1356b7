/*
 * Orders two server version strings by the difference of their numeric forms from
 * MySqlUtils.GetServerVersion; two nulls compare equal.
 */
using Microsoft.VisualStudio.Data;

namespace Devart.Data.MySql.Vs.DDEX
{
  internal class MySqlDataSourceVersionComparer : DataSourceVersionComparer
  {
    public override int Compare(string versionA, string versionB)
    {
      if ((versionA == null) && (versionB == null))
        return 0;
      return MySqlUtils.GetServerVersion(versionA) - MySqlUtils.GetServerVersion(versionB);
    }
  }
}
