using System;
using Devart.Common.Addin;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.Common.Vs
{
	/// <summary>
	/// Base of a provider's asynchronous VS package: the product names itself, and VS's About box
	/// reads it through IVsInstalledProduct.
	/// </summary>
	public abstract class PackageBase : AsyncPackage, IVsInstalledProduct
	{
		protected AddinBase addin;

		#region Product description

		protected abstract AddinBase GetAddin { get; }
		protected abstract string FullProductName { get; }
		protected abstract string CopyrightText { get; }
		protected abstract string ProductVersion { get; }
		protected abstract Guid PackageGuid { get; }
		protected abstract string ProductName { get; }
		protected abstract string MajorMinorVersion { get; }
		protected abstract string Edition { get; }

		#endregion

		#region IVsInstalledProduct

		int IVsInstalledProduct.IdBmpSplash(out uint pIdBmp)
		{
			// C# requires the out value to be assigned even when E_NOTIMPL reports that there is
			// no splash bitmap.
			pIdBmp = 0;
			return VSConstants.E_NOTIMPL;
		}

		int IVsInstalledProduct.IdIcoLogoForAboutbox(out uint pIdIco)
		{
			pIdIco = 0;
			return VSConstants.E_NOTIMPL;
		}

		int IVsInstalledProduct.OfficialName(out string pbstrName)
		{
			pbstrName = FullProductName;
			return VSConstants.S_OK;
		}

		int IVsInstalledProduct.ProductDetails(out string pbstrProductDetails)
		{
			pbstrProductDetails = CopyrightText;
			return VSConstants.S_OK;
		}

		int IVsInstalledProduct.ProductID(out string pbstrPID)
		{
			// VS receives the version string as the product ID, read afresh on each call.
			pbstrPID = ProductVersion;
			return VSConstants.S_OK;
		}

		#endregion
	}
}
