using System.Drawing;
using System.Windows.Forms;
using Devart.Common.Design;

namespace Devart.Common.Vs.DDEX
{
  /// <summary>
  /// Hosts a parameters frame with OK and Cancel. Callers set Text and call ShowDialog; the frame
  /// writes its edits into the command's parameters as they are made.
  /// </summary>
  public class ParametersDialog : Form
  {
    public ParametersDialog(ParametersFrame frame)
    {
      SuspendLayout();
      Name = "ParametersDialog";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;

      frame.Location = new Point(0, 0);
      Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 24) };
      Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 24) };
      ClientSize = new Size(frame.Width, frame.Height + 40);
      cancel.Location = new Point(ClientSize.Width - 85, frame.Height + 8);
      ok.Location = new Point(cancel.Left - 85, cancel.Top);
      Controls.AddRange(new Control[] { frame, ok, cancel });
      AcceptButton = ok;
      CancelButton = cancel;
      ResumeLayout(false);
    }
  }
}
