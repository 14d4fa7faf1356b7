/*
 * Maps Visual Studio data object type names to the number of identifier parts they use and keeps
 * the data connection it is sited on. GetPartCount is what MySqlDataObjectIdentifierConverter uses
 * to size split identifiers. SetSite replaces the connection given to the constructor, while
 * GetSite throws NotImplementedException.
 */
using System;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Data;

namespace Devart.Data.MySql.Vs.DDEX
{
  internal class MySqlDataObjectIdentifierResolver : DataObjectIdentifierResolver, IObjectWithSite
  {
    #region Fields

    private DataConnection m_connection;

    #endregion Fields

    #region Ctor

    public MySqlDataObjectIdentifierResolver(DataConnection connection)
    {
      m_connection = connection;
    }

    #endregion Ctor

    #region Protected Methods

    void IObjectWithSite.GetSite(ref Guid riid, out IntPtr ppvSite)
    {
      ppvSite = IntPtr.Zero;
      throw new NotImplementedException("GetSite() is not implemented.");
    }

    void IObjectWithSite.SetSite(object pUnkSite)
    {
      // pUnkSite must be a DataConnection, or the cast throws InvalidCastException.
      m_connection = (DataConnection)pUnkSite;
    }

    #endregion Protected Methods

    /// <summary>
    /// The name match is case-sensitive. The empty name is the root with no parts, and any unlisted
    /// name returns -1, which the converter turns into NotSupportedException.
    /// </summary>
    internal static int GetPartCount(string typeName)
    {
      switch (typeName)
      {
        case ("")://Root
          return 0;
        case ("User"):
          return 1;
        case ("Table"):
        case ("View"):
        case ("StoredProcedure"):
        case ("StoredFunction"):
          return 2;
        case ("Column"):
        case ("Index"):
        case ("ForeignKey"):
        case ("ViewColumn"):
        case ("StoredProcedureParameter"):
        case ("StoredProcedureColumn"):
          return 4;
        case ("IndexColumn"):
        case ("ForeignKeyColumn"):
          return 5;
        default:
          return -1;
      }
    }
  }
}
