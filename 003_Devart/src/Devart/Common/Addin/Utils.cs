/*
 * Declares two plain data holders for add-in code: a class of unsigned integer constants and a
 * struct of connection and display settings.
 */
namespace Devart.Common.Addin
{
  /// <summary>
  /// Values step by 0x100; the last six are written in decimal and step by 0x100 from 0x1000, for
  /// example 4352 = 0x1100.
  /// </summary>
  internal static class CommandSlots
  {
    public const uint VSHPROPID_CmdUIGuid = 0x100;
    public const uint VSHPROPID_FriendlyName = 0x200;
    public const uint VSHPROPID_ItemDocCookie = 0x300;
    public const uint VSHPROPID_Root = 0x400;
    public const uint VSHPROPID_TypeName = 0x500;
    public const uint VSHPROPID_OwnerKey = 0x600;
    public const uint VSHPROPID_Expanded = 0x700;
    public const uint VSHPROPID_FirstChild = 0x800;
    public const uint VSHPROPID_NextSibling = 0x900;
    public const uint VSHPROPID_CannotCopyRename = 4096u;
    public const uint VSHPROPID_CannotDelete = 4352u;
    public const uint VSHPROPID_CannotPaste = 4608u;
    public const uint VSHPROPID_CannotRename = 4864u;
    public const uint VSHPROPID_CannotViewDefinition = 5120u;
    public const uint VSHPROPID_CannotDrag = 5376u;
  }

  /// <summary>
  /// Mutable value type with public fields and no validation; a copy made by assignment is
  /// independent, and strings that are never set stay null.
  /// </summary>
  internal struct AddinInfo
  {
    public string displayName;
    public string dataSet;
    public string provider;
    public string provName;
    public string provDisplayName;
    public string[] requiredProps;
    public string dataSource;
    public string userName;
    public string database;
    public string password;
    public string port;
    public string connect;
    public string use;
    public string connectionCharset;
  }
}
