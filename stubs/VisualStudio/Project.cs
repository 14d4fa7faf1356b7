// Stands in for a Visual Studio project held in memory (EnvDTE.Project, VSLangProj.VSProject),
// read from a folder's files: its items (EnvDTE.ProjectItems, ProjectItem, VSProjectItem), their
// properties (EnvDTE.Properties, Property), the language of its code model and its references
// (VSLangProj.References, Reference).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EnvDTE;
using VSLangProj;

namespace VisualStudio
{
  #region Project

  public sealed class SolutionProject
  {
    private readonly VsHost _host;
    private readonly PropertyBag _properties;
    private readonly ReferenceList _references = new ReferenceList();
    private readonly WebSite _webSite;
    private Project _proxy;

    internal SolutionProject(VsHost host, string folder)
    {
      _host = host;
      Folder = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar);
      Name = System.IO.Path.GetFileName(Folder);
      _properties = new PropertyBag("DefaultNamespace", Name, "AssemblyName", Name,
        "FullPath", Folder + System.IO.Path.DirectorySeparatorChar);
      Items = new ItemCollection(this);
      Items.Load(Folder);
      // A folder with a web.config is a web site.
      if (Directory.GetFiles(Folder).Any(f => string.Equals(System.IO.Path.GetFileName(f), "web.config", StringComparison.OrdinalIgnoreCase)))
        _webSite = new WebSite(this, _references);
    }

    #region Host side

    public string Folder { get; }
    public Project Proxy { get { return _proxy ?? (_proxy = Automation.Wrap<Project>(this)); } }
    internal ItemCollection Items { get; }

    /// <summary>
    /// The item of that file name, searched through the whole project.
    /// </summary>
    public SolutionItem Find(string fileName)
    {
      return Items.All().FirstOrDefault(i => string.Equals(i.Name, fileName, StringComparison.OrdinalIgnoreCase));
    }

    #endregion

    #region EnvDTE.Project

    public string Name { get; }
    public string Kind
    {
      get
      {
        if (_webSite != null)
          return "{E24C65DC-7377-472b-9ABA-BC803B73C61A}";
        return CodeLanguage.Of(Items) == CodeModelLanguageConstants.vsCMLanguageVB
          ? PrjKind.prjKindVBProject : PrjKind.prjKindCSharpProject;
      }
    }
    public DTE DTE { get { return _host.Dte; } }
    public object Object { get { return _webSite != null ? _webSite.Proxy : Automation.Wrap<VSProject>(this); } }
    public Properties Properties { get { return _properties.Proxy; } }
    public ProjectItems ProjectItems { get { return Items.Proxy; } }

    /// <summary>
    /// Null when the project has no code file.
    /// </summary>
    public CodeModel CodeModel
    {
      get
      {
        string language = CodeLanguage.Of(Items);
        return language != null ? Automation.Wrap<CodeModel>(new CodeLanguage(language)) : null;
      }
    }

    #endregion

    #region VSLangProj.VSProject

    public References References { get { return Automation.Wrap<References>(_references); } }

    #endregion
  }

  /// <summary>
  /// The language of a code model (EnvDTE.CodeModel, FileCodeModel).
  /// </summary>
  internal sealed class CodeLanguage
  {
    public CodeLanguage(string language)
    {
      Language = language;
    }

    public string Language { get; }

    /// <summary>
    /// The code model language of a file, from its extension; null for other files.
    /// </summary>
    public static string Of(string path)
    {
      switch (System.IO.Path.GetExtension(path).ToLowerInvariant())
      {
        case ".cs": return CodeModelLanguageConstants.vsCMLanguageCSharp;
        case ".vb": return CodeModelLanguageConstants.vsCMLanguageVB;
        default: return null;
      }
    }

    /// <summary>
    /// C# when any file is C#, else VB when any is VB, else null.
    /// </summary>
    public static string Of(ItemCollection items)
    {
      List<string> languages = items.All().Select(i => i.IsFolder ? null : Of(i.FullPath)).ToList();
      if (languages.Contains(CodeModelLanguageConstants.vsCMLanguageCSharp))
        return CodeModelLanguageConstants.vsCMLanguageCSharp;
      return languages.FirstOrDefault(l => l != null);
    }
  }

  #endregion

  #region Items

  internal sealed class ItemCollection
  {
    private static readonly string[] Skipped = { ".csproj", ".vbproj", ".sln", ".user" };
    private readonly SolutionProject _project;

    public ItemCollection(SolutionProject project)
    {
      _project = project;
    }

    public List<SolutionItem> List { get; } = new List<SolutionItem>();
    public ProjectItems Proxy { get { return Automation.Wrap<ProjectItems>(this); } }

    public IEnumerable<SolutionItem> All()
    {
      return List.SelectMany(i => new[] { i }.Concat(i.Children.All()));
    }

    /// <summary>
    /// Adds the folder's subfolders (but bin, obj and hidden ones) and files. A file whose name
    /// starts with a code file's name without extension and a dot (Form1.Designer.cs, Form1.resx
    /// under Form1.cs) is a sub-item of that file.
    /// </summary>
    public void Load(string folder)
    {
      foreach (string dir in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal))
      {
        string name = System.IO.Path.GetFileName(dir);
        if (name == "bin" || name == "obj" || name.StartsWith("."))
          continue;
        Add(dir, true).Children.Load(dir);
      }
      List<SolutionItem> codeFiles = new List<SolutionItem>();
      foreach (string file in Directory.GetFiles(folder).OrderBy(f => f.Length).ThenBy(f => f, StringComparer.Ordinal))
      {
        string name = System.IO.Path.GetFileName(file);
        if (name.StartsWith(".") || Skipped.Contains(System.IO.Path.GetExtension(file).ToLowerInvariant()))
          continue;
        SolutionItem parent = codeFiles
          .Where(c => name.StartsWith(System.IO.Path.GetFileNameWithoutExtension(c.Name) + ".", StringComparison.OrdinalIgnoreCase))
          .OrderByDescending(c => c.Name.Length).FirstOrDefault();
        SolutionItem item = (parent != null ? parent.Children : this).Add(file, false);
        if (CodeLanguage.Of(file) != null)
          codeFiles.Add(item);
      }
    }

    public SolutionItem Add(string path, bool folder)
    {
      SolutionItem item = new SolutionItem(_project, this, System.IO.Path.GetFullPath(path), folder);
      List.Add(item);
      return item;
    }

    #region EnvDTE.ProjectItems

    public int Count { get { return List.Count; } }

    /// <summary>
    /// By 1-based index.
    /// </summary>
    public ProjectItem Item(object index)
    {
      return List[Convert.ToInt32(index) - 1].Proxy;
    }

    public ProjectItem AddFromFile(string FileName)
    {
      return Add(FileName, false).Proxy;
    }

    #endregion
  }

  public sealed class SolutionItem
  {
    private readonly SolutionProject _project;
    private readonly ItemCollection _collection;
    private readonly PropertyBag _properties;
    private ProjectItem _proxy;

    internal SolutionItem(SolutionProject project, ItemCollection collection, string path, bool folder)
    {
      _project = project;
      _collection = collection;
      FullPath = path;
      IsFolder = folder;
      Children = new ItemCollection(project);
      if (folder)
        _properties = new PropertyBag("FullPath", path + System.IO.Path.DirectorySeparatorChar);
      else
        _properties = new PropertyBag("FullPath", path, "BuildAction", DefaultBuildAction(path),
          "CustomTool", "", "CustomToolNamespace", "", "SubType", SubTypeOf(path));
    }

    #region Host side

    public string FullPath { get; }
    public bool IsFolder { get; }
    public ProjectItem Proxy { get { return _proxy ?? (_proxy = Automation.Wrap<ProjectItem>(this)); } }
    internal ItemCollection Children { get; }

    private static int DefaultBuildAction(string path)
    {
      if (CodeLanguage.Of(path) != null)
        return (int)prjBuildAction.prjBuildActionCompile;
      if (string.Equals(System.IO.Path.GetExtension(path), ".resx", StringComparison.OrdinalIgnoreCase))
        return (int)prjBuildAction.prjBuildActionEmbeddedResource;
      return (int)prjBuildAction.prjBuildActionContent;
    }

    /// <summary>
    /// Form or UserControl for a code file whose class derives from one, Code for other code
    /// files, empty for the rest.
    /// </summary>
    private static string SubTypeOf(string path)
    {
      if (CodeLanguage.Of(path) == null || !File.Exists(path))
        return "";
      System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(path),
        @"(\bclass\s+\w+\s*:|\bInherits)\s*(System\.Windows\.Forms\.)?(?<type>Form|UserControl)\b");
      return match.Success ? match.Groups["type"].Value : "Code";
    }

    #endregion

    #region EnvDTE.ProjectItem

    public string Name { get { return System.IO.Path.GetFileName(FullPath); } }
    public string Kind
    {
      get { return IsFolder ? EnvDTE.Constants.vsProjectItemKindPhysicalFolder : EnvDTE.Constants.vsProjectItemKindPhysicalFile; }
    }
    public Properties Properties { get { return _properties.Proxy; } }
    public Project ContainingProject { get { return _project.Proxy; } }
    public ProjectItems Collection { get { return _collection.Proxy; } }
    public ProjectItems ProjectItems { get { return Children.Proxy; } }
    public object Object { get { return Automation.Wrap<VSProjectItem>(this); } }
    public short FileCount { get { return 1; } }
    public bool IsDirty { get; set; }

    public FileCodeModel FileCodeModel
    {
      get
      {
        string language = IsFolder ? null : CodeLanguage.Of(FullPath);
        return language != null ? Automation.Wrap<FileCodeModel>(new CodeLanguage(language)) : null;
      }
    }

    /// <summary>
    /// The item's one file (1-based); a folder's path ends with a separator.
    /// </summary>
    public string get_FileNames(short index)
    {
      if (index != 1)
        throw new ArgumentException("No file " + index + ".");
      return (string)_properties.Find("FullPath").Value;
    }

    /// <summary>
    /// Writes the item to the given file (its own when none) and clears IsDirty.
    /// </summary>
    public void Save(string FileName)
    {
      if (!string.IsNullOrEmpty(FileName) && System.IO.Path.GetFullPath(FileName) != FullPath)
        File.Copy(FullPath, FileName, true);
      IsDirty = false;
    }

    public void Remove()
    {
      _collection.List.Remove(this);
    }

    #endregion

    #region VSLangProj.VSProjectItem

    /// <summary>
    /// Does nothing: no generator runs here.
    /// </summary>
    public void RunCustomTool()
    {
    }

    #endregion
  }

  #endregion

  #region Properties

  internal sealed class PropertyBag
  {
    private readonly List<PropertyValue> _list = new List<PropertyValue>();

    /// <summary>
    /// Name, value, name, value...
    /// </summary>
    public PropertyBag(params object[] namesAndValues)
    {
      for (int i = 0; i < namesAndValues.Length; i += 2)
        _list.Add(new PropertyValue((string)namesAndValues[i], namesAndValues[i + 1]));
    }

    public Properties Proxy { get { return Automation.Wrap<Properties>(this); } }

    public PropertyValue Find(string name)
    {
      PropertyValue property = _list.FirstOrDefault(p => p.Name == name);
      if (property == null)
        throw new ArgumentException("No property " + name + ".");
      return property;
    }

    #region EnvDTE.Properties

    /// <summary>
    /// By name or by 1-based index.
    /// </summary>
    public Property Item(object index)
    {
      return (index is string ? Find((string)index) : _list[Convert.ToInt32(index) - 1]).Proxy;
    }

    public IEnumerator GetEnumerator()
    {
      return _list.Select(p => p.Proxy).GetEnumerator();
    }

    #endregion
  }

  internal sealed class PropertyValue
  {
    public PropertyValue(string name, object value)
    {
      Name = name;
      Value = value;
    }

    public Property Proxy { get { return Automation.Wrap<Property>(this); } }

    #region EnvDTE.Property

    public string Name { get; }
    public object Value { get; set; }

    #endregion
  }

  #endregion

  #region References

  /// <summary>
  /// A project's references, as VSLangProj.References and as a web site's AssemblyReferences.
  /// </summary>
  internal sealed class ReferenceList
  {
    private readonly List<AssemblyFile> _list = new List<AssemblyFile>();

    public int Count { get { return _list.Count; } }

    /// <summary>
    /// By 1-based index.
    /// </summary>
    public Reference Item(object index)
    {
      AssemblyFile reference = _list[Convert.ToInt32(index) - 1];
      // One object for both collections' callers: a Reference that is also an AssemblyReference.
      return Automation.Wrap<Reference>(reference, typeof(VsWebSite.AssemblyReference));
    }

    /// <summary>
    /// Adds the assembly at that path, or of that name.
    /// </summary>
    public Reference Add(string bstrPath)
    {
      AssemblyFile reference = AssemblyFile.Resolve(bstrPath);
      _list.Add(reference);
      return Automation.Wrap<Reference>(reference);
    }

    public void AddFromGAC(string bstrAssemblyName)
    {
      _list.Add(AssemblyFile.Resolve(bstrAssemblyName));
    }
  }

  /// <summary>
  /// A referenced assembly (VSLangProj.Reference, VsWebSite.AssemblyReference).
  /// </summary>
  internal sealed class AssemblyFile
  {
    private AssemblyFile(string name, string path)
    {
      Name = name;
      Path = path;
    }

    public string Name { get; }
    public string Path { get; }

    /// <summary>
    /// A file's assembly, or the assembly that loading the name finds (the GAC among others).
    /// </summary>
    public static AssemblyFile Resolve(string nameOrPath)
    {
      if (File.Exists(nameOrPath))
        return new AssemblyFile(AssemblyName.GetAssemblyName(nameOrPath).Name, System.IO.Path.GetFullPath(nameOrPath));
      Assembly assembly;
      try
      {
        assembly = Assembly.Load(nameOrPath);
      }
      catch (IOException)
      {
        assembly = Assembly.LoadWithPartialName(nameOrPath);
      }
      if (assembly == null)
        throw new ArgumentException("No assembly " + nameOrPath + ".");
      return new AssemblyFile(assembly.GetName().Name, assembly.Location);
    }
  }

  #endregion
}
