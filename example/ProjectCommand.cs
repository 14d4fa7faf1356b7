using System;
using Devart.Common.Design;
using VisualStudio;

namespace Example
{
  /// <summary>
  /// `project &lt;folder&gt; [reference...]`: hands the code model the stand-in IDE over a solution
  /// read from the folder, the way a designer gets it from VS's service provider, adds the given
  /// references and prints the active project.
  /// </summary>
  internal static class ProjectCommand
  {
    internal static int Run(string[] args)
    {
      if (args.Length == 0)
      {
        Console.Error.WriteLine("usage: Example.exe project <folder> [reference...]");
        return 2;
      }
      IIdeProject project = IdeFactory.CreateProject(new VsHost(args[0]));
      if (project == null)
      {
        Console.Error.WriteLine("no active project");
        return 1;
      }
      for (int i = 1; i < args.Length; i++)
        project.AddReference(args[i]);

      Console.WriteLine("project: " + project.Name + (project.IsWebProject ? " (web site)" : ""));
      Console.WriteLine("language: " + project.Language);
      Console.WriteLine("items:");
      Print(project.Items, "  ");
      // The code model lists referenced paths of language projects only.
      if (!project.IsWebProject)
      {
        Console.WriteLine("references:");
        foreach (string path in project.GetReferencedAssembliesPaths())
          Console.WriteLine("  " + path);
      }
      return 0;
    }

    private static void Print(IIdeProjectItemCollection items, string indent)
    {
      foreach (IIdeProjectItem item in items)
      {
        Console.WriteLine(indent + item.Name + (item.IsCodeFile ? " (" + item.Language + ")" : ""));
        Print(item.SubItems, indent + "  ");
      }
    }
  }
}
