using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Devart.Common.Design;

namespace Example
{
  /// <summary>
  /// `editor`: opens the component editor on a component the way a designer does, on a component
  /// sited on a design surface, twice: the second opening shows the placement the first one saved.
  /// </summary>
  internal static class Editor
  {
    internal static int Run(string[] args)
    {
      using (DesignSurface surface = new DesignSurface())
      {
        surface.BeginLoad(typeof(Form));
        IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
        IComponent component = host.CreateComponent(typeof(Component), "component1");
        for (int i = 1; i <= 2; i++)
          using (ComponentEditorForm form = new ComponentEditorForm { Component = component })
          {
            int n = i;
            form.Shown += delegate { Console.WriteLine("open " + n + ": " + form.Text + " " + form.Bounds); };
            form.Closed += delegate { Console.WriteLine("close " + n + ": " + form.Bounds); };
            Console.WriteLine("result " + n + ": " + form.ShowDialog());
          }
      }
      return 0;
    }
  }
}
