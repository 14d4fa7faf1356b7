using System;

namespace Devart.Data.MySql.Vs
{
	internal static class PackageIds
	{
		/// <summary>
		/// The package's own GUID, as its Guid attribute gives it.
		/// </summary>
		public static readonly Guid guidMySqlDataProviderPkg = new Guid("56ECB50E-9170-472e-8EED-67E016185FAB");
	}
}
