/*
 * Checks both MySQL parameter frames and both procedure-column enumerators, the ones in assembly A
 * and in PartB. The dialog must run a stored procedure with the entered value on OK and return an
 * empty table on Cancel. Each frame's type list and control enabling must follow the chosen type,
 * the command type and the web environment. Dialogs answers modal windows: Answer starts a
 * WinForms timer whose steps find forms and press buttons by text, while Open, MessageBox, Find
 * and Press locate forms and controls. The procedure tests need a reachable MySQL server;
 * MYSQL_PORT and MYSQL_PASSWORD override the defaults.
 */
extern alias PartB;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.Common.Design;
using Devart.Data.MySql;
using Xunit;
using FrameA = Devart.Data.MySql.Design.MySqlParametersFrame;
using FrameB = PartB::Devart.Data.MySql.Design.MySqlParametersFrame;
using EnumeratorB = PartB::Devart.Data.MySql.Vs.DDEX.MySqlDataObjectEnumerator;

namespace Tests
{
  /// <summary>
  /// Answers the dialogs a test opens: a timer runs each step in turn while the dialog's modal loop
  /// runs, a step returning false until what it waits for has shown.
  /// </summary>
  internal static class Dialogs
  {
    /// <summary>
    /// Only one answering timer runs at a time, and a new Answer disposes the last one so that old
    /// steps cannot act on later dialogs.
    /// </summary>
    static Timer current;

    public static void Answer(params Func<bool>[] steps)
    {
      // step is the index of the next step to run; ticks counts 100 ms ticks, so 150 ticks is
      // about 15 s.
      int step = 0, ticks = 0;
      current?.Dispose();
      Timer timer = current = new Timer { Interval = 100 };
      timer.Tick += delegate
      {
        // A step is retried on every tick until it returns true, and the next step starts on a
        // later tick.
        if (step < steps.Length && steps[step]())
          step++;
        // Whatever is still open after 15 s is closed, so a test fails instead of hanging.
        if (step == steps.Length || ++ticks > 150)
        {
          timer.Dispose();
          if (step < steps.Length)
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
              f.Close();
        }
      };
      timer.Start();
    }

    public static Form Open(Func<Form, bool> match)
    {
      // LastOrDefault gives the most recently opened matching form, or null while none is open
      // yet.
      return Application.OpenForms.Cast<Form>().LastOrDefault(match);
    }

    public static Form MessageBox()
    {
      // The form is matched by its runtime type name because its type is not referenced here.
      return Open(f => f.GetType().Name == "MessageBoxForm");
    }

    public static string MessageText(Form box)
    {
      // The message text is read from the private field msgbox_text by reflection.
      return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
    }

    /// <summary>
    /// Presses the form's button with this text, when the form is open. The click is posted, so
    /// the timer's tick ends first and can answer a dialog that the click opens.
    /// </summary>
    public static bool Press(Form form, string text)
    {
      if (form == null)
        return false;
      // All also searches nested containers, so a button inside a panel is found.
      Button button = All(form).OfType<Button>().First(b => b.Text == text);
      form.BeginInvoke((Action)button.PerformClick);
      return true;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
      // Single throws unless exactly one control in the whole tree has that name.
      return (T)parent.Controls.Find(name, true).Single();
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control parent)
    {
      // The walk is depth-first, yielding each control before its children.
      foreach (Control c in parent.Controls)
      {
        yield return c;
        foreach (Control d in All(c))
          yield return d;
      }
    }
  }

  [Collection("Forms")]
  public class ParametersTests
  {
    static string ConnectionString
    {
      get
      {
        // The port defaults to 3307 when MYSQL_PORT is unset.
        return "Host=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("MYSQL_PORT") ?? "3307") +
          ";User Id=root;Password=" + (Environment.GetEnvironmentVariable("MYSQL_PASSWORD") ?? "secret") + ";Database=sample";
      }
    }

    /// <summary>
    /// The delegate matches the GetProcedureColumns method of both enumerators, so one test body
    /// serves A and B.
    /// </summary>
    delegate DataTable ProcedureColumns(MySqlConnection connection, string[] restrictions, bool prompt, out bool done);

    static DataTable Columns(ProcedureColumns get, string answer, out bool done, Action<Form> fill = null)
    {
      Form dialog = null;
      // The first step waits for the form named ParametersDialog. The second step fills it through
      // the captured variable and presses the answer in the same tick.
      Dialogs.Answer(() => (dialog = Dialogs.Open(f => f.Name == "ParametersDialog")) != null,
        () => { fill?.Invoke(dialog); return Dialogs.Press(dialog, answer); });
      using (MySqlConnection connection = new MySqlConnection(ConnectionString))
      {
        connection.Open();
        // Answer was started before this call because, with prompt set to true, the call opens the
        // dialog; the restrictions carry "sample" and "echo".
        return get(connection, new[] { "sample", "echo" }, true, out done);
      }
    }

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void OkRunsTheProcedureWithTheEnteredValueAndListsItsColumns(string part)
    {
      ProcedureColumns get = part == "A" ? (ProcedureColumns)Devart.Data.MySql.Vs.DDEX.MySqlDataObjectEnumerator.GetProcedureColumns : EnumeratorB.GetProcedureColumns;
      bool done;
      // Entering 5 in valueBox and pressing OK sets done to true and yields rows named value and
      // name, in that order, for the procedure echo.
      DataTable table = Columns(get, "OK", out done, dialog => Dialogs.Find<TextBox>(dialog, "valueBox").Text = "5");
      Assert.True(done);
      Assert.Equal(new[] { "value", "name" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
      Assert.Equal("echo", table.Rows[0]["StoredProcedure"]);
    }

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void CancelGivesTheEmptyTableWithoutRunning(string part)
    {
      ProcedureColumns get = part == "A" ? (ProcedureColumns)Devart.Data.MySql.Vs.DDEX.MySqlDataObjectEnumerator.GetProcedureColumns : EnumeratorB.GetProcedureColumns;
      bool done;
      DataTable table = Columns(get, "Cancel", out done);
      Assert.False(done);
      Assert.Equal(0, table.Rows.Count);
      // Cancel still returns the table's 12 columns, only without rows.
      Assert.Equal(12, table.Columns.Count);
    }

    static MySqlCommand Command(CommandType commandType)
    {
      MySqlCommand command = new MySqlCommand("echo", null) { CommandType = commandType };
      // The parameter starts as an InputOutput Int, so the tests can see that a type change sets
      // the direction to Input.
      command.Parameters.Add(new MySqlParameter { ParameterName = "p", MySqlType = MySqlType.Int, Direction = ParameterDirection.InputOutput });
      return command;
    }

    static MySqlType[] Types(ParametersFrame frame)
    {
      return Dialogs.Find<ComboBox>(frame, "type").Items.Cast<MySqlType>().ToArray();
    }

    /// <summary>Picks a type for the parameter in the frame, as the user does.</summary>
    static void Pick(ParametersFrame frame, MySqlType type)
    {
      // Setting SelectedItem raises the combo box's selection change, as a user's pick does.
      Dialogs.Find<ComboBox>(frame, "type").SelectedItem = type;
    }

    [Fact]
    public void TypeListsDropTheirTypesInAWebEnvironment()
    {
      // Before web initialization, both lists hold every MySqlType value in enum order.
      MySqlType[] all = (MySqlType[])Enum.GetValues(typeof(MySqlType));
      FrameA a = new FrameA();
      FrameB b = new FrameB();
      Assert.Equal(all, Types(a));
      Assert.Equal(all, Types(b));
      a.InitializeForWebEnvironment();
      b.InitializeForWebEnvironment();
      // The two frames remove different sets of types for the web environment.
      Assert.Equal(all.Except(new[] { MySqlType.Binary, MySqlType.Text, MySqlType.Blob, MySqlType.Set, MySqlType.Char,
        MySqlType.Guid, MySqlType.Geometry, MySqlType.Json, MySqlType.Enum }).ToArray(), Types(a));
      Assert.Equal(all.Except(new[] { MySqlType.ByteArray, MySqlType.Blob, MySqlType.MediumBlob, MySqlType.LongBlob,
        MySqlType.TinyBlob, MySqlType.Binary, MySqlType.VarBinary, MySqlType.LongVarBinary, MySqlType.RefCursor }).ToArray(), Types(b));
    }

    [Theory]
    [InlineData(CommandType.StoredProcedure, false, true)]
    [InlineData(CommandType.Text, false, false)]
    [InlineData(CommandType.Text, true, true)]
    public void PartATypeChangeSetsInputAndEnablesSizeForStringTypes(CommandType commandType, bool web, bool directionEnabled)
    {
      MySqlCommand command = Command(commandType);
      FrameA frame = new FrameA { Command = command };
      if (web)
        frame.InitializeForWebEnvironment();
      Pick(frame, MySqlType.VarChar);
      Assert.Equal(MySqlType.VarChar, command.Parameters[0].MySqlType);
      Assert.Equal(ParameterDirection.Input, command.Parameters[0].Direction);
      // The direction box is enabled for a stored procedure or in the web environment, and
      // disabled for Text outside it.
      Assert.Equal(directionEnabled, Dialogs.Find<ComboBox>(frame, "direction").Enabled);
      Assert.True(Dialogs.Find<NumericUpDown>(frame, "sizeBox").Enabled);
      Pick(frame, MySqlType.Int);
      // VarChar enables the size controls, and switching to Int disables the size label again.
      Assert.False(Dialogs.Find<Label>(frame, "sizeLabel").Enabled);
    }

    [Theory]
    [InlineData(CommandType.StoredProcedure, false, true)]
    [InlineData(CommandType.Text, false, false)]
    [InlineData(CommandType.Text, true, true)]
    public void PartBTypeChangeSetsInputAndEnablesPrecisionForNumericTypes(CommandType commandType, bool web, bool directionEnabled)
    {
      MySqlCommand command = Command(commandType);
      FrameB frame = new FrameB { Command = command };
      if (web)
        frame.InitializeForWebEnvironment();
      Pick(frame, MySqlType.Decimal);
      Assert.Equal(MySqlType.Decimal, command.Parameters[0].MySqlType);
      Assert.Equal(ParameterDirection.Input, command.Parameters[0].Direction);
      // The direction label follows the same rule as frame A's direction box.
      Assert.Equal(directionEnabled, Dialogs.Find<Label>(frame, "directionLabel").Enabled);
      Assert.True(Dialogs.Find<Label>(frame, "precisionLabel").Enabled);
      Pick(frame, MySqlType.Text);
      // Decimal enables the precision label, and switching to Text disables the scale label.
      Assert.False(Dialogs.Find<Label>(frame, "scaleLabel").Enabled);
    }
  }
}
