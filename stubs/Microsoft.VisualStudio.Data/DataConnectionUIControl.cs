// Stand-in for Visual Studio's DDEX DataConnectionUIControl: the provider's control for editing
// a connection's properties in a connect dialog.
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Data
{
  public class DataConnectionUIControl : UserControl
  {
    protected DataConnectionProperties ConnectionProperties { get; private set; }

    public void Initialize(DataConnectionProperties connectionProperties)
    {
      ConnectionProperties = connectionProperties;
    }

    /// <summary>
    /// Shows the properties' values in the control.
    /// </summary>
    public virtual void LoadProperties()
    {
    }
  }
}
