/*
 * Builds the connect dialog's rows of labels and text boxes, and keeps each box in step with its
 * connection property in both directions. LoadProperties copies the properties into the boxes with
 * the loading flag raised, so the TextChanged handler, which writes each edit back under the box's
 * Tag, skips those programmatic changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Data;

namespace Devart.Data.MySql.Vs.DDEX
{
  /// <summary>
  /// The connect dialog's fields: host, port, user id, password and database, each bound to the
  /// connection property of the same name.
  /// </summary>
  internal class MySqlConnectionUIControl : DataConnectionUIControl
  {
    #region Fields

    private static readonly string[] propertyNames = { "Host", "Port", "User Id", "Password", "Database" };
    /// <summary>
    /// Parallel to propertyNames: box i edits property i.
    /// </summary>
    private readonly TextBox[] textBoxes = new TextBox[propertyNames.Length];
    private bool loading;

    #endregion

    #region Constructor

    public MySqlConnectionUIControl()
    {
      for (int i = 0; i < propertyNames.Length; i++)
      {
        Label label = new Label();
        label.Text = propertyNames[i] + ":";
        // Rows are 28 pixels apart, and each label sits 3 pixels lower so it lines up with its
        // box's text.
        label.Location = new Point(0, 3 + i * 28);
        label.Size = new Size(80, 20);

        TextBox textBox = new TextBox();
        textBox.Name = propertyNames[i].Replace(" ", "") + "TextBox";
        textBox.Location = new Point(84, i * 28);
        textBox.Size = new Size(200, 20);
        textBox.Tag = propertyNames[i];
        textBox.UseSystemPasswordChar = propertyNames[i] == "Password";
        textBox.TextChanged += new EventHandler(TextBox_TextChanged);
        textBoxes[i] = textBox;

        Controls.Add(label);
        Controls.Add(textBox);
      }
      Size = new Size(284, propertyNames.Length * 28);
    }

    #endregion

    #region Properties binding

    public override void LoadProperties()
    {
      loading = true;
      foreach (TextBox textBox in textBoxes)
      {
        object value = ConnectionProperties[(string)textBox.Tag];
        // A property with no value shows as an empty box.
        textBox.Text = value == null ? "" : value.ToString();
      }
      loading = false;
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
      // Edits made before connection properties are attached have nowhere to go and are dropped.
      if (loading || ConnectionProperties == null)
        return;
      TextBox textBox = (TextBox)sender;
      ConnectionProperties[(string)textBox.Tag] = textBox.Text;
    }

    #endregion
  }
}
