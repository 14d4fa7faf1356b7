using System;

namespace Devart.Data.MySql.Vs
{
  internal static class GuidMySqlVsPackage
  {
    /// <summary>
    /// The package's command set; its menu resource's commands belong to it.
    /// </summary>
    public static readonly Guid GuidVsPackageCmdSet = new Guid("3C8F6E0A-5B2D-4E71-9A64-2F1D7C9B8E53");
  }
}
