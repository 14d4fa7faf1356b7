using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Devart.Common.Design
{
  /// <summary>
  /// The host IDE in use, and the registry keys where dialogs keep their placement.
  /// </summary>
  internal static class DesignUtils
  {
    #region IDE

    /// <summary>
    /// Visual Studio when the interop assembly that holds its DTE is loaded in this AppDomain.
    /// </summary>
    internal static IdeKind GetIdeKind()
    {
      foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        if (assembly.GetType("EnvDTE.DTE", false) != null)
          return IdeKind.VisualStudio;
      return IdeKind.Unknown;
    }

    #endregion

    #region Dialog placement

    /// <summary>
    /// Software\&lt;top namespace&gt;\&lt;type full name&gt;\ of the caller; a form's name appended
    /// gives its subkey.
    /// </summary>
    internal static string GetPlacementKey(object caller)
    {
      Type type = caller.GetType();
      return "Software\\" + (type.Namespace ?? type.Name).Split('.')[0] + "\\" + type.FullName + "\\";
    }

    /// <summary>
    /// Restores the location and size saved under root\path, if there are any.
    /// </summary>
    internal static void RestorePlacement(RegistryKey root, string path, Form form)
    {
      using (RegistryKey key = root.OpenSubKey(path))
      {
        if (key == null || !(key.GetValue("Width") is int))
          return;
        form.Bounds = new Rectangle((int)key.GetValue("Left"), (int)key.GetValue("Top"),
          (int)key.GetValue("Width"), (int)key.GetValue("Height"));
      }
    }

    /// <summary>
    /// Saves the form's location and size (its normal ones when it is maximized) under root\path.
    /// </summary>
    internal static void SavePlacement(RegistryKey root, string path, Form form)
    {
      Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
      using (RegistryKey key = root.CreateSubKey(path))
      {
        key.SetValue("Left", bounds.Left);
        key.SetValue("Top", bounds.Top);
        key.SetValue("Width", bounds.Width);
        key.SetValue("Height", bounds.Height);
      }
    }

    #endregion
  }
}
