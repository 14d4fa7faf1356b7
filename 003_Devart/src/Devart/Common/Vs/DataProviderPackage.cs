/*
 * Base for a VS package derived from Package that describes its provider to VS's About box through
 * IVsInstalledProduct. The official name, details and product ID are read from ProviderName,
 * ProviderDetails and ProviderID on each call. The splash bitmap and the About-box icon answer
 * E_NOTIMPL with a zero out value. Subclasses supply these descriptions, the command set GUID and
 * the add-in helper as abstract properties.
 */
using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.Common.Vs
{
  /// <summary>
  /// Base of a provider's VS package: the provider names itself, and VS's About box reads it
  /// through IVsInstalledProduct.
  /// </summary>
  public abstract class DataProviderPackage : Package, IVsInstalledProduct
  {
    protected Devart.Common.Addin.AddinHelper _addinHelper;

    #region Provider description

    protected abstract Devart.Common.Addin.AddinHelper AddinHelper { get; }
    protected abstract string ProviderName { get; }
    protected abstract string ProviderDetails { get; }
    protected abstract string ProviderID { get; }
    protected abstract Guid GuidVsPackageCmdSet { get; }
    protected abstract string ProductShortName { get; }
    protected abstract string ShortVersion { get; }
    protected abstract string EditionName { get; }

    #endregion

    #region IVsInstalledProduct

    int IVsInstalledProduct.IdBmpSplash(out uint pIdBmp)
    {
      // C# requires the out value to be assigned even when E_NOTIMPL reports that there is no
      // splash bitmap.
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
      pbstrName = ProviderName;
      return VSConstants.S_OK;
    }

    int IVsInstalledProduct.ProductDetails(out string pbstrProductDetails)
    {
      pbstrProductDetails = ProviderDetails;
      return VSConstants.S_OK;
    }

    int IVsInstalledProduct.ProductID(out string pbstrPID)
    {
      // The product ID VS receives is whatever ProviderID returns at the moment of the call.
      pbstrPID = ProviderID;
      return VSConstants.S_OK;
    }

    #endregion
  }
}
