/*
 * A user control that lists a command's parameters and edits the selected one in place. Setting
 * Command fills the list and selects the first entry, and that selection change calls
 * LoadParameter to copy the parameter into the editors. While the loading flag is raised, the
 * editors' change events write nothing back. After that, each edit goes straight into the
 * parameter: field_Changed handles direction, size, precision, scale and value, and
 * type_SelectedIndexChanged hands the type to the subclass.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace Devart.Common.Design
{
  /// <summary>
  /// Edits the parameters of a command: a list of them and, for the selected one, its type,
  /// direction, size, precision, scale and value, each written back to that parameter. Subclasses
  /// give the provider's type list and map the type to the provider's parameter.
  /// </summary>
  public abstract class ParametersFrame : UserControl
  {
    #region Controls

    /// <summary>
    /// Names are listed in the command's order, so the selected index is also the parameter's index
    /// in command.Parameters.
    /// </summary>
    protected ListBox parameters;
    protected Label typeLabel, directionLabel, sizeLabel, precisionLabel, scaleLabel, valueLabel;
    protected ComboBox type, direction;
    protected NumericUpDown sizeBox, precisionBox, scaleBox;
    protected TextBox valueBox;

    #endregion

    /// <summary>
    /// The command being edited; when it is null, every editor is disabled.
    /// </summary>
    private DbCommand command;
    // Set while the controls are filled from a parameter, so their change events write nothing back.
    private bool loading;

    protected ParametersFrame()
    {
      // The controls must exist before FillTypes fills the type box. FillTypes calls
      // GetDbTypeValues from this base constructor, before the subclass constructor body has run.
      CreateControls();
      FillTypes();
    }

    #region Abstract members

    protected abstract Array GetDbTypeValues();
    /// <summary>
    /// GetDbType and SetDbType take the list index, which is also the index into
    /// command.Parameters.
    /// </summary>
    protected abstract Enum GetDbType(int index);
    protected abstract void SetDbType(int index, Enum value);
    /// <summary>
    /// Runs both when a parameter is loaded and when the user picks a type.
    /// </summary>
    protected abstract void ParameterDbTypeChanged(Enum value);

    #endregion

    #region Public members

    public DbCommand Command
    {
      get { return command; }
      set
      {
        command = value;
        parameters.Items.Clear();
        if (command != null)
          foreach (DbParameter p in command.Parameters)
            parameters.Items.Add(p.ParameterName);
        // Selecting index 0 after Clear raises SelectedIndexChanged, which loads that parameter.
        // An empty list raises nothing, so LoadParameter is called directly to disable the
        // editors.
        if (parameters.Items.Count > 0)
          parameters.SelectedIndex = 0;
        else
          LoadParameter();
      }
    }

    /// <summary>
    /// Overrides set their web flag first; the type list is then filled again.
    /// </summary>
    public virtual void InitializeForWebEnvironment()
    {
      // Reloading selects the current parameter's type among the newly filled items.
      FillTypes();
      LoadParameter();
    }

    #endregion

    #region Filling and writing back

    private DbParameter Current
    {
      get
      {
        int i = parameters.SelectedIndex;
        // Null when there is no command, nothing is selected (-1), or the index is past the
        // command's current parameter count.
        return command != null && i >= 0 && i < command.Parameters.Count ? command.Parameters[i] : null;
      }
    }

    private void FillTypes()
    {
      // If clearing fires type_SelectedIndexChanged, its check for a null SelectedItem means no
      // type is written back.
      type.Items.Clear();
      foreach (object value in GetDbTypeValues())
        type.Items.Add(value);
    }

    private void LoadParameter()
    {
      DbParameter p = Current;
      // Lowered in finally, so an early return or an exception still clears the flag.
      loading = true;
      try
      {
        // The editors are enabled only while a parameter is selected; the list itself stays
        // enabled.
        foreach (Control c in new Control[] { type, direction, sizeBox, precisionBox, scaleBox, valueBox })
          c.Enabled = p != null;
        if (p == null)
          return;
        Enum dbType = GetDbType(parameters.SelectedIndex);
        // IndexOf gives -1 for a type that GetDbTypeValues does not list, which leaves the type
        // box empty.
        type.SelectedIndex = type.Items.IndexOf(dbType);
        // The type rules set the direction and the labels; the parameter's own direction is shown after.
        ParameterDbTypeChanged(dbType);
        direction.SelectedIndex = direction.Items.IndexOf(p.Direction);
        // NumericUpDown's minimum is 0, so a negative size is clamped first: -1 shows as 0.
        sizeBox.Value = Math.Max(0, p.Size);
        precisionBox.Value = p.Precision;
        scaleBox.Value = p.Scale;
        // Null and DBNull both show as an empty box; field_Changed turns an empty box back into
        // DBNull.
        valueBox.Text = p.Value == null || p.Value is DBNull ? "" : p.Value.ToString();
      }
      finally
      {
        loading = false;
      }
    }

    private void type_SelectedIndexChanged(object sender, EventArgs e)
    {
      // During loading the type is only being shown, so nothing is written.
      if (loading || Current == null || type.SelectedItem == null)
        return;
      Enum value = (Enum)type.SelectedItem;
      SetDbType(parameters.SelectedIndex, value);
      ParameterDbTypeChanged(value);
    }

    private void field_Changed(object sender, EventArgs e)
    {
      DbParameter p = Current;
      if (loading || p == null)
        return;
      // One handler serves every editor, and the sender picks the property. Any non-empty value is
      // stored as a string, whatever the parameter's type.
      if (sender == direction && direction.SelectedItem != null)
        p.Direction = (ParameterDirection)direction.SelectedItem;
      else if (sender == sizeBox)
        p.Size = (int)sizeBox.Value;
      else if (sender == precisionBox)
        p.Precision = (byte)precisionBox.Value;
      else if (sender == scaleBox)
        p.Scale = (byte)scaleBox.Value;
      else if (sender == valueBox)
        p.Value = valueBox.Text.Length == 0 ? (object)DBNull.Value : valueBox.Text;
    }

    #endregion

    #region Layout

    private void CreateControls()
    {
      // Layout is held off while the controls are added, then resumed without forcing a layout
      // pass.
      SuspendLayout();
      Name = "ParametersFrame";
      Size = new System.Drawing.Size(420, 210);
      parameters = new ListBox { Name = "parameters", Location = new System.Drawing.Point(8, 8), Size = new System.Drawing.Size(150, 194), IntegralHeight = false };
      // Every selection change, including the one the Command setter makes, reloads the editors.
      parameters.SelectedIndexChanged += delegate { LoadParameter(); };
      Controls.Add(parameters);

      type = new ComboBox { Name = "type", DropDownStyle = ComboBoxStyle.DropDownList };
      type.SelectedIndexChanged += type_SelectedIndexChanged;
      direction = new ComboBox { Name = "direction", DropDownStyle = ComboBoxStyle.DropDownList };
      // The list holds every ParameterDirection value, so LoadParameter's IndexOf can find any
      // parameter's direction.
      foreach (ParameterDirection d in Enum.GetValues(typeof(ParameterDirection)))
        direction.Items.Add(d);
      direction.SelectedIndexChanged += field_Changed;
      // The maximums match the target types (int for Size, byte for Precision and Scale), so the
      // casts in field_Changed cannot overflow.
      sizeBox = new NumericUpDown { Name = "sizeBox", Maximum = int.MaxValue };
      precisionBox = new NumericUpDown { Name = "precisionBox", Maximum = byte.MaxValue };
      scaleBox = new NumericUpDown { Name = "scaleBox", Maximum = byte.MaxValue };
      valueBox = new TextBox { Name = "valueBox" };
      valueBox.TextChanged += field_Changed;
      sizeBox.ValueChanged += field_Changed;
      precisionBox.ValueChanged += field_Changed;
      scaleBox.ValueChanged += field_Changed;

      typeLabel = AddRow(0, "typeLabel", "Type:", type);
      directionLabel = AddRow(1, "directionLabel", "Direction:", direction);
      sizeLabel = AddRow(2, "sizeLabel", "Size:", sizeBox);
      precisionLabel = AddRow(3, "precisionLabel", "Precision:", precisionBox);
      scaleLabel = AddRow(4, "scaleLabel", "Scale:", scaleBox);
      valueLabel = AddRow(5, "valueLabel", "Value:", valueBox);
      ResumeLayout(false);
    }

    private Label AddRow(int row, string name, string text, Control box)
    {
      // Rows are 32 pixels apart, starting at y = 10: row 2 (Size) sits at y = 74, and its label
      // at 77.
      int y = 10 + row * 32;
      Label label = new Label { Text = text, Name = name, Location = new System.Drawing.Point(170, y + 3), Size = new System.Drawing.Size(70, 20) };
      box.Location = new System.Drawing.Point(245, y);
      box.Size = new System.Drawing.Size(165, 22);
      // Anchored on the right, the editors widen with the frame while the labels keep their width.
      box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      Controls.Add(label);
      Controls.Add(box);
      return label;
    }

    #endregion
  }
}
