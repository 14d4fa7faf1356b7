// Stands in for a web-site project's object (VsWebSite.VSWebSite, and the project's own
// VsInterfaces.a): its assembly references and its code folders (App_Code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Common.Design;
using EnvDTE;
using VsWebSite;

namespace VisualStudio
{
  internal sealed class WebSite
  {
    private readonly SolutionProject _project;
    private readonly ReferenceList _references;
    private readonly List<SolutionItem> _codeFolders;

    public WebSite(SolutionProject project, ReferenceList references)
    {
      _project = project;
      _references = references;
      _codeFolders = project.Items.List.Where(i => i.IsFolder && string.Equals(i.Name, "App_Code", StringComparison.OrdinalIgnoreCase)).ToList();
    }

    public object Proxy { get { return Automation.Wrap<VSWebSite>(this, typeof(VsInterfaces.a)); } }

    #region VSWebSite

    public AssemblyReferences References { get { return Automation.Wrap<AssemblyReferences>(_references); } }

    #endregion

    #region VsInterfaces.a: the code folders (VsInterfaces.b)

    public VsInterfaces.b k()
    {
      return Automation.Wrap<VsInterfaces.b>(this);
    }

    public int c()
    {
      return _codeFolders.Count;
    }

    /// <summary>
    /// The code folder at a 1-based index.
    /// </summary>
    public VsInterfaces.c a(int index)
    {
      return Automation.Wrap<VsInterfaces.c>(new CodeFolder(_codeFolders[index - 1]));
    }

    /// <summary>
    /// The code folder so named (without regard to case); made in the site's folder and the
    /// project when there is none.
    /// </summary>
    public ProjectItem a(string name)
    {
      SolutionItem folder = _codeFolders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
      if (folder == null)
      {
        string path = Path.Combine(_project.Folder, name);
        Directory.CreateDirectory(path);
        folder = _project.Items.Add(path, true);
        _codeFolders.Add(folder);
      }
      return folder.Proxy;
    }

    #endregion

    /// <summary>
    /// A code folder (VsInterfaces.c).
    /// </summary>
    private sealed class CodeFolder
    {
      private readonly SolutionItem _item;

      public CodeFolder(SolutionItem item)
      {
        _item = item;
      }

      public ProjectItem b()
      {
        return _item.Proxy;
      }
    }
  }
}
