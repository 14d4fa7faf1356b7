/*
 * Registers a Visual Studio package that loads in the background, offers a provider object factory
 * as an async-queryable service, and supplies the add-in and product details that the base package
 * reads. InitializeAsync runs base setup first, then registers CreateServiceAsync as the factory
 * callback, so the factory object is built only when the service is first requested.
 */
using Devart.Common;
using Devart.Common.Addin;
using Devart.Common.Vs;
using Devart.Data.MySql.Addin;
using Microsoft.VisualStudio.Shell;
using System;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Devart.Data.MySql.Vs;
using EnvDTE;
using Devart.Data.MySql.Vs.DDEX;

namespace Devart.Data.MySql.Vs
{
	/// <summary>
	/// The auto-load entries have Visual Studio load the package in the background when either
	/// listed UI context becomes active, which needs AllowsBackgroundLoading.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[ProvideService(typeof(MySqlProviderObjectFactory), IsAsyncQueryable = true, ServiceName = "dotConnect for MySQL Provider Object Factory")]
	[Guid("56ECB50E-9170-472e-8EED-67E016185FAB")]
	[ProvideMenuResource(1000, 1)]
	[ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad("{F1536EF8-92EC-443C-9ED7-FDADF150DA82}", PackageAutoLoadFlags.BackgroundLoad)]
	[ComVisible(true)]
	class MySqlDataProviderPackage : PackageBase
	{
		public MySqlDataProviderPackage()
		{
		}

		protected override async Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
		{
			// The final true argument to AddService promotes the service, so it is offered through
			// the global service provider as well as this package.
			await base.InitializeAsync(cancellationToken, progress);

			((IAsyncServiceContainer)this).AddService(
				typeof(MySqlProviderObjectFactory),
				CreateServiceAsync,
				true);
		}

		private Task<object> CreateServiceAsync(IAsyncServiceContainer container, CancellationToken cancellationToken, Type serviceType)
		{
			// Any other requested type gets a completed task holding null instead of an exception.
			if (serviceType == typeof(MySqlProviderObjectFactory))
				return Task.FromResult((object)new MySqlProviderObjectFactory());
			return Task.FromResult((object)null);
		}

		protected override AddinBase GetAddin
		{
			get
			{
				// The add-in is created on first read and kept in addin, so later reads return the
				// same instance.
				if (addin == null)
					addin = new MySqlAddin();
				return addin;
			}
		}

		protected override string FullProductName
		{
			get { return "Devart dotConnect for MySQL"; }
		}
		
		protected override string CopyrightText
		{
			get { return "Devart dotConnect for MySQL\r\nCopyright 2002 - 2024 Devart. All rights reserved.\r\nWeb: www.vendor.example/dotconnect/mysql\r\nSupport: support@vendor.example"; }
		}

		protected override string ProductVersion
		{
			get { return "9.3.10.0"; }
		}

		protected override Guid PackageGuid
		{
			get { return PackageIds.guidMySqlDataProviderPkg; }
		}

		protected override string ProductName
		{
			get { return "dotConnect for MySQL"; }
		}

		protected override string MajorMinorVersion
		{
			get { return Utils.TruncateVersion("9.3.10", 2); }
		}
		
		protected override string Edition
		{
			get { return "Standard"; }
		}
	}
}
