/*
 * Implements the IDE model on top of Visual Studio's automation objects. VsIde wraps the DTE and
 * resolves services by GUID through COM; VsIdeProject wraps a Project, reads settings from its
 * Properties and handles both VSProject-based projects and web sites; VsIdeProjectItem wraps a
 * ProjectItem. The nested collections convert the model's zero-based indexes to the one-based
 * indexes of the automation collections and create a new wrapper on every access. Web-site
 * projects are recognised by project kind, and files added to them go to the App_Code folder.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;
using EnvDTE;
using EnvDTE80;
using System.Globalization;
using VSLangProj;
using VsWebSite;

namespace Devart.Common.Design
{
  public class VsIde : IIde
  {
    private readonly _DTE _dte;

    /// <summary>
    /// The DTE overloads cast to _DTE and funnel into this constructor, which rejects null; the
    /// static Create methods return null instead.
    /// </summary>
    public VsIde(_DTE dte)
    {
      if (dte == null)
        throw new ArgumentNullException("dte");

      _dte = dte;
    }

    public VsIde(DTE dte) : this((_DTE)dte) { }

    public static VsIde Create(DTE dte)
    {
      return Create((_DTE)dte);
    }

    public static VsIde Create(_DTE dte)
    {
      return dte != null ? new VsIde(dte) : null;
    }

    #region IIde Members
    public void DisplayHelpTopic(string url)
    {
      throw new NotSupportedException("DisplayHelpTopic");
    }

    public object GetService(string serviceId)
    {
      // A non-empty serviceId that is not GUID text makes the Guid constructor throw
      // FormatException, before the try block below.
      if (Utils.IsEmpty(serviceId))
        return null;

      Guid guid = new Guid(serviceId);
      Guid riid = new Guid("00000000-0000-0000-C000-000000000046");
      // An as-cast on a COM object queries it for the interface declared below; an object that
      // lacks that interface yields null.
      var sp = _dte as ComInterop.IComServiceProvider;
      if (sp == null)
        return null;

      try
      {
        // Any failure inside QueryService is reported as null rather than thrown.
        return sp.QueryService(ref guid, ref riid);
      }
      catch
      {
        return null;
      }
    }

    private class ComInterop
    {
      [ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
      public interface IComServiceProvider
      {
        [return: MarshalAs(UnmanagedType.IUnknown)]
        Object QueryService(ref Guid guidService, ref Guid riid);
      }
    }

    #endregion
  }

  public class VsIdeProject : IIdeProject
  {
    private readonly Project _project;
    private readonly ProjectItemCollection _items;
    #region GUID's
    /// <summary>
    /// Project kind GUIDs; of these, only WebSiteProjectKind is compared in this file,
    /// case-insensitively, in IsWebProject.
    /// </summary>
    public const string VBProjectKind = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
    public const string CSharpProjectKind = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
    public const string VCProjectKind = "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}";
    public const string WebSiteProjectKind = "{E24C65DC-7377-472b-9ABA-BC803B73C61A}";
    #endregion

    public VsIdeProject(Project project)
    {
      if (project == null)
        throw new ArgumentNullException("project");

      _project = project;
      // The item collection keeps a reference back to this wrapper and reads the live ProjectItems
      // on each call.
      _items = new ProjectItemCollection(this);
    }

    public static void GetCurrentProject(DTE applicationObject,
      out IDesignerHost designerHost, out IIdeProject project, out string documentName)
    {
      GetCurrentProject((_DTE)applicationObject, out designerHost, out project, out documentName);
    }

    /// <summary>
    /// Finds what the user is working on: for a physical file open in a document window whose
    /// SubType is Form or UserControl and whose window exposes an IDesignerHost, project comes from
    /// that host; otherwise project is the first active solution project and documentName becomes
    /// its name. On an exception, designerHost and project are null.
    /// </summary>
    public static void GetCurrentProject(_DTE applicationObject,
      out IDesignerHost designerHost, out IIdeProject project, out string documentName)
    {
      // Вначале предполагаем, что открыт Windows Form; если нет - ни ругаемся.
      Document doc;
      try
      {
        doc = applicationObject.ActiveDocument;
      }
      catch
      {
        designerHost = null;
        project = null;
        documentName = null;
        return;
      }

      documentName = null;
      try
      {
        // documentName is set only for a physical-file item shown in a window of kind "Document";
        // an access violation while probing leaves it null.
        if (doc != null &&
            doc.ProjectItem != null &&
            doc.ActiveWindow != null &&
            doc.ProjectItem.Kind == EnvDTE.Constants.vsProjectItemKindPhysicalFile &&
            doc.ActiveWindow.Kind == "Document")
        {
          documentName = doc.Name;
        }
      }
      catch (AccessViolationException) { }

      try
      {
        if (documentName != null)
        {
          // Only the first SubType property decides: Form or UserControl keeps the name, any other
          // value clears it, and an item without SubType keeps it.
          foreach (Property prop in doc.ProjectItem.Properties)
          {
            if (prop.Name == "SubType")
            {
              if ((string)prop.Value == "Form" || (string)prop.Value == "UserControl")
                break;
              else
              {
                documentName = null;
                break;
              }
            }
          }
        }

        designerHost = null;
        if (documentName == null)
        {
          object[] projects = (object[])applicationObject.ActiveSolutionProjects;
          project = null;
          if (projects != null && projects.Length > 0)
          {
            project = new VsIdeProject((Project)projects[0]);
            documentName = ((Project)projects[0]).Name;
          }
        }
        else
        {
          // A window object that is not an IDesignerHost gives null here and leads to the same
          // fallback to the first active project.
          designerHost = ((doc.ActiveWindow.Object as IDesignerHost));
          if (designerHost == null)
          {
            object[] projects = (object[])applicationObject.ActiveSolutionProjects;
            project = null;
            if (projects != null && projects.Length > 0)
            {
              project = new VsIdeProject((Project)projects[0]);
              documentName = ((Project)projects[0]).Name;
            }
          }
          else
            project = Create(designerHost);
        }
      }
      catch
      {
        designerHost = null;
        project = null;
      }
    }

    public static VsIdeProject Create(IDesignerHost designerHost)
    {
      if (designerHost == null)
        throw new ArgumentNullException("designerHost");

      // Asks the designer host for its ProjectItem; the result is null when the host has none or
      // the item has no containing project.
      ProjectItem item = designerHost.GetService(typeof(ProjectItem)) as ProjectItem;
      if (item != null && item.ContainingProject != null)
        return new VsIdeProject(item.ContainingProject);
      
      return null;
    }

    #region IIdeProject Members
    public void AddReference(string assemblyName)
    {
      bool add = true;
      // Before adding, references are matched by name with Utils.CompareInvariant, so a name
      // already present is not added again; project objects other than VSProject and VSWebSite are
      // left untouched.
      if (_project.Object is VSProject)
      {
        VSProject vsProject = (VSProject) _project.Object;
        // The VSProject reference collection is one-based, so i runs from 1 to Count; the loop
        // stops as soon as a match is found.
        for (int i = 1; (i <= vsProject.References.Count) && (add); ++i)
        {
          if (Utils.CompareInvariant(
            vsProject.References.Item(i).Name, assemblyName))
            add = false;
        }
        if (add)
          vsProject.References.Add(assemblyName);
      }
      else if ((_project.Object is VsWebSite.VSWebSite))
      {
        add = true;
        VSWebSite webSite = (VSWebSite)_project.Object;

        // Same search for web sites, shifting the zero-based i to the one-based Item index;
        // web-site references are added from the GAC.
        for (int i = 0; i < webSite.References.Count; i++)
        {
          if (Utils.CompareInvariant(webSite.References.Item(i + 1).Name, assemblyName))
          {
            add = false;
            break;
          }
        }
        if (add)
          webSite.References.AddFromGAC(assemblyName);
      }
    }

    public string[] GetReferencedAssembliesPaths()
    {
      // The cast throws InvalidCastException unless the project's Object is a VSProject. Example:
      // three references fill result[0..2] from Item(1..3).
      VSProject project = (VSProject)_project.Object;

      string[] result = new string[project.References.Count];
      for (int i = 1; i <= project.References.Count; i++)
      {
        result[i - 1] = project.References.Item(i).Path;
      }

      return result;
    }

    public IIdeProjectItem GetWebAppCodeItem()
    {
      // Non-web projects get null; a web project whose Object is not a VSWebSite throws
      // ApplicationException.
      if (!IsWebProject) return null;

      VSWebSite webSite = _project.Object as VSWebSite;

      if (webSite == null)
      {
        throw new System.ApplicationException("Expected project to be a VsWebSite.");
      }

      for (int i = 1; i <= webSite.CodeFolders.Count; i++)
      {
        CodeFolder folder = webSite.CodeFolders.Item(i);

        // App_Code is matched case-insensitively; when no code folder has that name, one is
        // created and returned.
        if (string.Compare(folder.ProjectItem.Name, "App_Code", true) == 0)
          return new VsIdeProjectItem(this, folder.ProjectItem);
      }

      return new VsIdeProjectItem(this, webSite.CodeFolders.Add("App_Code").ProjectItem);
    }
    #endregion


    #region IServiceProvider Members
    public object GetService(Type serviceType)
    {
      // Project and IIde are answered directly; any other type is looked up through
      // VsIde.GetService with the type's GUID as a string, and the result is null when the project
      // has no DTE.
      if (serviceType == typeof(Project))
      {
        return _project;
      }
      else if (serviceType == typeof(IIde))
      {
        return new VsIde(_project.DTE);
      }
      
      if (_project.DTE != null)
      {
        return VsIde.Create(_project.DTE).GetService(serviceType.GUID.ToString());
      }

      return null;
    }
    #endregion

    #region Internal Methods
    /// <summary>
    /// Maps a code-model language string to DotNetLanguage: the MC and VC constants both map to MC,
    /// the literal GUID maps to Delphi, and anything else, null included, maps to Unknown.
    /// </summary>
    internal static DotNetLanguage LanguageFromProjectKind(string ideLanguage)
    {
      switch (ideLanguage)
      {
        case EnvDTE.CodeModelLanguageConstants.vsCMLanguageCSharp:
          return DotNetLanguage.CSharp;
        case EnvDTE.CodeModelLanguageConstants.vsCMLanguageMC:
          return DotNetLanguage.MC;
        case EnvDTE.CodeModelLanguageConstants.vsCMLanguageVB:
          return DotNetLanguage.VB;
        case EnvDTE.CodeModelLanguageConstants.vsCMLanguageVC:
          return DotNetLanguage.MC;
        case "{1767DA8E-7BCF-47a1-BD88-F9EAEA876B30}":
          return DotNetLanguage.Delphi;
        default:
          return DotNetLanguage.Unknown;
      }
    }

    public override bool Equals(object obj)
    {
      // Equal to another wrapper, or to a raw Project, when the underlying Project objects are
      // equal; GetHashCode uses the same Project, so equal wrappers hash alike.
      if (obj is VsIdeProject)
        return _project.Equals(((VsIdeProject)obj)._project);
      else if (obj is EnvDTE.Project)
        return _project.Equals(obj);

      return base.Equals(obj);
    }

    public override int GetHashCode()
    {
      return _project.GetHashCode();
    }

    #endregion

    #region IIdeProject Members

    public string Name
    {
      get { return _project.Name; }
    }

    public string Path
    {
      get 
      {
        // MC projects read ProjectDirectory and all others read FullPath; both values are cast to
        // string.
        if (Language == DotNetLanguage.MC)
        {
          return (string) _project.Properties.Item("ProjectDirectory").Value;
        }

        return (string)_project.Properties.Item("FullPath").Value;
      }
    }

    public DotNetLanguage Language
    {
      get 
      {
        // A COMException from CodeModel, or a project without a code model, yields Unknown.
        CodeModel model = null;
        try
        {
          model = _project.CodeModel;
        }
        catch (COMException)
        {
        }

        if (model != null)
        {
          return LanguageFromProjectKind(model.Language);
        }

        return DotNetLanguage.Unknown;
      }
    }

    public string DefaultNamespace
    {
      get 
      {
        if (!IsWebProject)
          return _project.Properties.Item("DefaultNamespace").Value.ToString();

        return null;
      }
    }

    public IIdeProjectItemCollection Items
    {
      get { return _items; }
    }

    public string AssemblyName
    {
      get { return _project.Properties.Item("AssemblyName").Value.ToString(); }
    }

    public bool IsWebProject
    {
      get { return string.Compare(_project.Kind, WebSiteProjectKind, true, CultureInfo.InvariantCulture) == 0; }
    }
    #endregion

    #region ProjectItemCollection class

    private class ProjectItemCollection : IIdeProjectItemCollection
    {
      private readonly VsIdeProject _project;

      public ProjectItemCollection(VsIdeProject project)
      {
        _project = project;
      }

      #region IIdeProjectItemCollection Members
      public IIdeProjectItem this[int index]
      {
        get
        {
          // Maps the zero-based index to the one-based Item call: with Count 3, index 2 reads
          // Item(3), and index 3 throws IndexOutOfRangeException, which IdeProjectItemEnumerator
          // turns into InvalidOperationException.
          if (index >= _project._project.ProjectItems.Count || index < 0)
            throw new IndexOutOfRangeException();
          else
            return new VsIdeProjectItem(_project, _project._project.ProjectItems.Item(index + 1));
        }
      }

      public int Count
      {
        get { return _project._project.ProjectItems.Count; }
      }

      public IIdeProjectItem AddFromFile(string fileName)
      {
        // Files added to a web site go into its App_Code folder, which is created first when no
        // code folder has that name; other projects add the file at the top level.
        if (_project.IsWebProject)
        {
          VSWebSite webSite = _project._project.Object as VSWebSite;

          if (webSite == null)
          {
            throw new System.ApplicationException("Expected project to be a VsWebSite.");
          }

          ProjectItem folder = null;
          for (int i = 1; i <= webSite.CodeFolders.Count; i++)
          {
            CodeFolder tmpFolder = webSite.CodeFolders.Item(i);

            if (string.Compare(tmpFolder.ProjectItem.Name, "App_Code", true) == 0)
            {
              folder = tmpFolder.ProjectItem;
              break;
            }
          }

          if (folder == null)
          {
            folder = webSite.CodeFolders.Add("App_Code").ProjectItem;
          }

          return new VsIdeProjectItem(_project, folder.ProjectItems.AddFromFile(fileName));
        }

        return new VsIdeProjectItem(_project, _project._project.ProjectItems.AddFromFile(fileName));
      }

      #endregion

      #region IEnumerable Members

      public IEnumerator GetEnumerator()
      {
        return new IdeProjectItemEnumerator(this);
      }

      #endregion
    }
    #endregion
  }

  #region VsIdeProjectItem class

  public class VsIdeProjectItem : IIdeProjectItem
  {
    private readonly VsIdeProject _project;
    private readonly ProjectItem _ProjectItem;
    private readonly SubItemCollection _subItems;

    public VsIdeProjectItem(VsIdeProject project, ProjectItem ideItem)
    {
      if (project == null)
        throw new ArgumentNullException("project");
      if (ideItem == null)
        throw new ArgumentNullException("ideItem");

      _ProjectItem = ideItem;
      _project = project;
      _subItems = new SubItemCollection(this);
    }

    public static VsIdeProjectItem Create(IDesignerHost designerHost)
    {
      VsIdeProject project = VsIdeProject.Create(designerHost);
      ProjectItem ideItem = (ProjectItem)designerHost.GetService(typeof(ProjectItem));

      // Null unless the host yields both a project and a ProjectItem; a null designerHost throws
      // ArgumentNullException from VsIdeProject.Create.
      return project != null && ideItem != null ? new VsIdeProjectItem(project, ideItem) : null;
    }

    #region IIdeProjectItem Members
    public void SaveIfDirty(string fileName)
    {
      if (_ProjectItem.IsDirty)
      {
        _ProjectItem.Save(fileName);
      }
    }
    public void RemoveFromProject()
    {
      _ProjectItem.Remove();
    }
    public void RunCustomTool()
    {
      // Web-site items are skipped; for other items the Object must be a VSProjectItem, or the
      // cast throws.
      if (!_project.IsWebProject)
        ((VSProjectItem)_ProjectItem.Object).RunCustomTool();
    }
    #endregion

    #region IServiceProvider Members
    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(FileCodeModel))
      {
        return _ProjectItem.FileCodeModel;
      }
      else if (serviceType == typeof(ProjectItem))
      {
        return _ProjectItem;
      }

      return null;
    }
    #endregion

    #region IIdeProjectItem Members
    public bool Equals(IIdeProjectItem other)
    {
      // Uses == on the two ProjectItem fields, which compares references, so two wrappers created
      // separately for one item match only when the automation layer returned the same object.
      return other is VsIdeProjectItem && ((VsIdeProjectItem)other)._ProjectItem == _ProjectItem;
    }

    public string Name
    {
      get { return _ProjectItem.Name; }
    }

    public string Path
    {
      get 
      {
        // Returns the first file name, index 1 in the automation API, or an empty string for an
        // item with no files.
        if(0 < _ProjectItem.FileCount)
          return _ProjectItem.get_FileNames(1);
        else
          return string.Empty;
      }
    }

    public DotNetLanguage Language
    {
      get
      {
        if (_ProjectItem.FileCodeModel != null)
        {
          return  VsIdeProject.LanguageFromProjectKind(_ProjectItem.FileCodeModel.Language);
        }

        return DotNetLanguage.Unknown;
      }
    }

    public BuildAction BuildAction
    {
      // The stored value is cast straight to BuildAction, and the setter writes the enum back as
      // its int, for example Compile as 1.
      get { return (BuildAction)_ProjectItem.Properties.Item("BuildAction").Value; }
      set { _ProjectItem.Properties.Item("BuildAction").Value = (int)value; }
    }

    public bool IsCodeFile
    {
      get { return _ProjectItem.FileCodeModel != null; }
    }

    public string CustomTool
    {
      get 
      {
        // Web-site items have no CustomTool here: the getter returns null and the setter does
        // nothing.
        if (!_project.IsWebProject)
          return _ProjectItem.Properties.Item("CustomTool").Value.ToString();

        return null;
      }
      
      set
      {
        if (!_project.IsWebProject)
          _ProjectItem.Properties.Item("CustomTool").Value = value;
      }
    }

    public string CustomToolNamespace
    {
      get
      {
        // Read only for projects whose language is known and not MC and that are not web sites;
        // otherwise the getter returns an empty string and the setter does nothing. Each check of
        // Project.Language queries the code model again.
        if (Project.Language != DotNetLanguage.MC && Project.Language != DotNetLanguage.Unknown)
          if (!Project.IsWebProject)
            return _ProjectItem.Properties.Item("CustomToolNamespace").Value.ToString();
        return string.Empty;
      }

      set
      {
        if (Project.Language != DotNetLanguage.MC && Project.Language != DotNetLanguage.Unknown)
        if (!Project.IsWebProject)
          _ProjectItem.Properties.Item("CustomToolNamespace").Value = value;
      }
    }

    public IIdeProject Project
    {
      get { return _project; }
    }

    public IIdeProjectItemCollection SubItems
    {
      get { return _subItems; }
    }
    #endregion

    #region SubItemCollection class
    private class SubItemCollection : IIdeProjectItemCollection
    {
      private readonly VsIdeProjectItem _projectItem;

      public SubItemCollection(VsIdeProjectItem projectItem)
      {
        _projectItem = projectItem;
      }

      #region IIdeProjectItemCollection Members
      public IIdeProjectItem this[int index]
      {
        get
        {
          if (index >= _projectItem._ProjectItem.ProjectItems.Count || index < 0)
            throw new IndexOutOfRangeException();
          else
            return new VsIdeProjectItem((VsIdeProject) _projectItem.Project,
              _projectItem._ProjectItem.ProjectItems.Item(index + 1));
        }
      }

      public int Count
      {
        get
        {
          if (_projectItem._ProjectItem.ProjectItems != null)
            return _projectItem._ProjectItem.ProjectItems.Count; 
          else
            return 0;
        }
      }

      public IIdeProjectItem AddFromFile(string fileName)
      {
        // For web-site projects the file is added to the collection that contains this item, which
        // makes it a sibling; otherwise it becomes a child of this item.
        if (_projectItem._project.IsWebProject)
        {
          return new VsIdeProjectItem(_projectItem._project,
           _projectItem._ProjectItem.Collection.AddFromFile(fileName));
        }
        return new VsIdeProjectItem(_projectItem._project,
          _projectItem._ProjectItem.ProjectItems.AddFromFile(fileName));
      }

      #endregion

      #region IEnumerable Members

      public IEnumerator GetEnumerator()
      {
        return new IdeProjectItemEnumerator(this);
      }

      #endregion
    }
    #endregion
  }

  #endregion
}
