// Stands in for a web-site project's object (VsWebSite.VSWebSite): its assembly references and
// its code folders (App_Code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

    public object Proxy { get { return Automation.Wrap<VSWebSite>(this); } }

    #region VSWebSite

    public AssemblyReferences References { get { return Automation.Wrap<AssemblyReferences>(_references); } }

    public CodeFolders CodeFolders { get { return Automation.Wrap<CodeFolders>(this); } }

    #endregion

    #region CodeFolders

    public int Count
    {
      get { return _codeFolders.Count; }
    }

    /// <summary>
    /// The code folder at a 1-based index.
    /// </summary>
    public CodeFolder Item(object index)
    {
      return Automation.Wrap<CodeFolder>(new Folder(_codeFolders[(int)index - 1]));
    }

    /// <summary>
    /// The code folder so named (without regard to case); made in the site's folder and the
    /// project when there is none.
    /// </summary>
    public CodeFolder Add(string name)
    {
      SolutionItem folder = _codeFolders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
      if (folder == null)
      {
        string path = Path.Combine(_project.Folder, name);
        Directory.CreateDirectory(path);
        folder = _project.Items.Add(path, true);
        _codeFolders.Add(folder);
      }
      return Automation.Wrap<CodeFolder>(new Folder(folder));
    }

    #endregion

    /// <summary>
    /// A code folder (VsWebSite.CodeFolder).
    /// </summary>
    private sealed class Folder
    {
      private readonly SolutionItem _item;

      public Folder(SolutionItem item)
      {
        _item = item;
      }

      public ProjectItem ProjectItem
      {
        get { return _item.Proxy; }
      }
    }
  }
}
