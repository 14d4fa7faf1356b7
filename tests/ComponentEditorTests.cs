/*
 * Checks the flows of ComponentEditorForm on a component sited on a design surface: OK with and
 * without changes, a commit that throws, closing with changes and the apply prompt, and the window
 * placement kept in the registry. Each test queues step functions with Dialogs.Answer that act on
 * the modal editor and on any message box it raises. It then calls ShowDialog and checks the
 * result, how often AcceptChanges ran and how often the host raised ComponentChanging.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Devart.Common.Design;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The Forms collection keeps xUnit from running these dialog tests in parallel with the others
  /// in that collection.
  /// </summary>
  [Collection("Forms")]
  public class ComponentEditorTests
  {
    class Editor : ComponentEditorForm
    {
      /// <summary>
      /// Succeeds by default; tests swap in one that returns false or throws, and its result, not
      /// the base's, becomes the result of AcceptChanges.
      /// </summary>
      public Func<bool> Commit = () => true;
      public int Commits;

      protected override bool AcceptChanges()
      {
        // Counted before Commit runs, so a commit that throws still counts; when it throws,
        // base.AcceptChanges is skipped.
        Commits++;
        bool done = Commit();
        base.AcceptChanges();
        return done;
      }
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so this count of ComponentChanging events starts
    /// at zero in every test.
    /// </summary>
    int changing;

    /// <summary>An editor on a component sited on a design surface, as a designer opens it.</summary>
    Editor Open()
    {
      // Loading a Form as root gives the surface a designer host; CreateComponent sites the
      // component under the name orders, which shows in the editor's title, and a commit is seen
      // by the handler that counts into changing.
      DesignSurface surface = new DesignSurface();
      surface.BeginLoad(typeof(Form));
      IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
      ((IComponentChangeService)host.GetService(typeof(IComponentChangeService))).ComponentChanging += delegate { changing++; };
      return new Editor { Component = host.CreateComponent(typeof(Component), "orders") };
    }

    static Func<bool> Edit(Editor editor, string button)
    {
      // False until the editor shows; then it marks the editor modified (the assignment yields
      // true, so the chain goes on) and presses the button.
      return () => editor.Visible && (editor.Modified = true) && Dialogs.Press(editor, button);
    }

    static Func<bool> Answer(string button, Action<Form> check = null)
    {
      return () =>
      {
        Form box = Dialogs.MessageBox();
        if (box != null)
          check?.Invoke(box);
        return Dialogs.Press(box, button);
      };
    }

    [Fact]
    public void OkWithNothingChangedClosesAsCancel()
    {
      using (Editor editor = Open())
      {
        Dialogs.Answer(() => editor.Visible && Dialogs.Press(editor, "OK"));
        Assert.Equal(DialogResult.Cancel, editor.ShowDialog());
        Assert.Equal("Component Editor: orders", editor.Text);
        Assert.Equal(0, editor.Commits);
      }
    }

    [Fact]
    public void OkWithChangesAsksTheChangeServiceAndCommits()
    {
      using (Editor editor = Open())
      {
        Dialogs.Answer(Edit(editor, "OK"));
        Assert.Equal(DialogResult.OK, editor.ShowDialog());
        Assert.Equal(1, editor.Commits);
        Assert.Equal(1, changing);
        Assert.False(editor.Modified);
      }
    }

    [Fact]
    public void ACommitThatThrowsKeepsTheDialogOpenWithItsMessage()
    {
      using (Editor editor = Open())
      {
        editor.Commit = () => { throw new InvalidOperationException("commit failed"); };
        string message = null;
        bool open = false;
        // Steps in order: edit and press OK; the throwing commit shows a box with the exception's
        // message and the editor's title, answered OK; the editor is still open, so Cancel is
        // pressed; a further box is answered No and the dialog ends as Cancel.
        Dialogs.Answer(Edit(editor, "OK"),
          Answer("OK", box => message = Dialogs.MessageText(box) + "|" + box.Text),
          () => (open = editor.Visible) && Dialogs.Press(editor, "Cancel"),
          Answer("No"));
        Assert.Equal(DialogResult.Cancel, editor.ShowDialog());
        Assert.Equal("commit failed|Component Editor: orders", message);
        Assert.True(open);
      }
    }

    [Theory]
    [InlineData("Yes", true, DialogResult.OK, 1)]
    [InlineData("Yes", false, DialogResult.Cancel, 1)]
    [InlineData("No", true, DialogResult.Cancel, 0)]
    [InlineData("Cancel", true, DialogResult.Cancel, 0)]
    public void ClosingWithChangesAsksWhetherToApplyThem(string answer, bool accepted, DialogResult result, int commits)
    {
      using (Editor editor = Open())
      {
        editor.Commit = () => accepted;
        // Trace of the rows: Yes with an accepted commit closes as OK after one commit; Yes with a
        // refused commit commits once but stays open; No closes as Cancel with no commit; Cancel
        // stays open. An open dialog is then closed by closeUnchanged, which clears Modified
        // before pressing Cancel.
        bool staysOpen = answer == "Cancel" || !accepted;
        string message = null;
        bool open = false;
        Func<bool> closeUnchanged = () => { open = editor.Visible; editor.Modified = false; return Dialogs.Press(editor, "Cancel"); };
        Func<bool>[] steps = { Edit(editor, "Cancel"), Answer(answer, box => message = Dialogs.MessageText(box)), closeUnchanged };
        Dialogs.Answer(staysOpen ? steps : steps.Take(2).ToArray());
        Assert.Equal(result, editor.ShowDialog());
        Assert.Equal("Apply changes to component?", message);
        Assert.Equal(commits, editor.Commits);
        Assert.Equal(staysOpen, open);
      }
    }

    [Fact]
    public void PlacementIsSavedOnCloseAndRestoredOnTheNextOpen()
    {
      // The key the placement is expected under, named after the Editor's full type name; it is
      // deleted first, without throwing when missing, so the second open can only restore what
      // this run saved.
      string path = @"Software\Tests\Tests.ComponentEditorTests+Editor\ComponentEditorForm";
      Registry.CurrentUser.DeleteSubKeyTree(path, false);
      Rectangle placement = new Rectangle(40, 50, 600, 400), restored = Rectangle.Empty;
      using (Editor editor = Open())
      {
        Dialogs.Answer(() => { if (!editor.Visible) return false; editor.Bounds = placement; return true; },
          () => Dialogs.Press(editor, "Cancel"));
        editor.ShowDialog();
      }
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
        Assert.Equal(new object[] { 40, 50, 600, 400 }, new[] { "Left", "Top", "Width", "Height" }.Select(n => key.GetValue(n)));
      using (Editor editor = Open())
      {
        Dialogs.Answer(() => { if (!editor.Visible) return false; restored = editor.Bounds; return Dialogs.Press(editor, "Cancel"); });
        editor.ShowDialog();
      }
      Assert.Equal(placement, restored);
    }
  }
}
