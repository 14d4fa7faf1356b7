using System;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;

namespace Devart.Common.Vs.DDEX
{
  /// <summary>
  /// Connection support of a provider: opens its connection, asking the user through a
  /// ConnectForm when opening fails, and keeps the services a subclass creates.
  /// </summary>
  public abstract class BaseConnectionSupport : AdoDotNetConnectionSupport
  {
    #region Fields

    protected DataViewSupport dataViewSupport;
    protected DataObjectSupport dataObjectSupport;
    protected DataObjectIdentifierResolver dataObjectIdentifierResolver;
    protected DataSourceInformation dataSourceInformation;
    protected DataSourceVersionComparer dataSourceVersionComparer;

    #endregion

    #region Constructor

    protected BaseConnectionSupport(string invariantName)
      : base(invariantName)
    {
    }

    #endregion

    #region Connection

    /// <summary>
    /// The provider's connection.
    /// </summary>
    public DbConnection Connection
    {
      get { return (DbConnection)ProviderObject; }
    }

    /// <summary>
    /// Opens through the base class (not through an override of Open). With the prompt check, a
    /// failure shows the connect dialog and opening is tried again with the edited connection
    /// string until it succeeds or the user cancels, which gives false.
    /// </summary>
    protected bool BaseOpen(bool doPromptCheck)
    {
      if (!doPromptCheck)
        return base.Open(false);
      while (true)
      {
        try
        {
          return base.Open(true);
        }
        catch (Exception)
        {
          using (ConnectForm form = new ConnectForm())
          {
            InitializeConnectForm(form);
            if (form.ShowDialog() != DialogResult.OK)
              return false;
          }
        }
      }
    }

    protected abstract void InitializeConnectForm(ConnectForm form);

    #endregion
  }
}
