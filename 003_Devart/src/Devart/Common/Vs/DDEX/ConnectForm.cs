using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Data;

namespace Devart.Common.Vs.DDEX
{
  /// <summary>
  /// The connect dialog: the provider's connection UI control over the properties of the
  /// support's connection string, with OK and Cancel.
  /// </summary>
  public class ConnectForm : Form
  {
    #region Fields

    private readonly Button okButton;
    private readonly Button cancelButton;
    private BaseConnectionSupport support;
    private DataConnectionProperties properties;

    #endregion

    #region Constructor

    public ConnectForm()
    {
      Text = "Connect";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      MaximizeBox = false;
      MinimizeBox = false;

      okButton = new Button();
      okButton.Name = "okButton";
      okButton.Text = "OK";
      okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      okButton.Click += new EventHandler(OkButton_Click);

      cancelButton = new Button();
      cancelButton.Name = "cancelButton";
      cancelButton.Text = "Cancel";
      cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      cancelButton.DialogResult = DialogResult.Cancel;

      Controls.Add(okButton);
      Controls.Add(cancelButton);
      AcceptButton = okButton;
      CancelButton = cancelButton;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fills the properties from the support's connection string and shows the control over them.
    /// </summary>
    public void Initialize(BaseConnectionSupport support, DataConnectionUIControl uiControl, DataConnectionProperties properties)
    {
      this.support = support;
      this.properties = properties;
      properties.Parse(support.ConnectionString);
      uiControl.Initialize(properties);
      uiControl.LoadProperties();

      uiControl.Location = new Point(8, 8);
      uiControl.TabIndex = 0;
      okButton.TabIndex = 1;
      cancelButton.TabIndex = 2;
      Controls.Add(uiControl);
      ClientSize = new Size(uiControl.Width + 16, uiControl.Height + 52);
      cancelButton.Location = new Point(ClientSize.Width - cancelButton.Width - 8, ClientSize.Height - cancelButton.Height - 10);
      okButton.Location = new Point(cancelButton.Left - okButton.Width - 8, cancelButton.Top);
    }

    /// <summary>
    /// Gives the edited connection string back to the support; one the provider refuses (a port
    /// that is not a number) is shown and the dialog stays open.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
      try
      {
        support.ConnectionString = properties.ToFullString();
      }
      catch (ArgumentException ex)
      {
        MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      DialogResult = DialogResult.OK;
    }

    #endregion
  }
}
