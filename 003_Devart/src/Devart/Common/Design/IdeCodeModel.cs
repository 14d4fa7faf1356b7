/*
 * Defines an IDE-neutral model of projects, project items and item collections, plus small holder
 * types for code types and their properties. IdeFactory asks DesignUtils.GetIdeKind which IDE is
 * running and returns the Visual Studio wrappers built from a designer host or a service provider,
 * yielding null when a FileNotFoundException escapes. Collections are indexed from zero and
 * enumerated through IdeProjectItemEnumerator, which reads Count and the indexer on every step.
 */
using System;
using System.Collections;
using System.IO;
using EnvDTE;
using EnvDTE80;

namespace Devart.Common.Design
{
  #region Interfaces

  public interface IIde
  {
    void DisplayHelpTopic(string url);
    object GetService(string serviceId);
  }

  public interface IIdeProject : IServiceProvider
  {
    void AddReference(string assemblyName);
    string[] GetReferencedAssembliesPaths();

    string Name { get; }
    string Path { get; }
    DotNetLanguage Language { get; }
    string DefaultNamespace { get; }
    IIdeProjectItemCollection Items { get; }
    string AssemblyName { get; }
    bool IsWebProject { get; }
  }

  public interface IIdeProjectItem : IServiceProvider
  {
    void SaveIfDirty(string fileName);
    void RemoveFromProject();
    void RunCustomTool();
    bool Equals(IIdeProjectItem other);

    string Name { get; }
    string Path { get; }
    DotNetLanguage Language { get; }
    BuildAction BuildAction { get; set; }
    bool IsCodeFile { get; }
    string CustomTool { get; set; }
    string CustomToolNamespace { get; set; }
    IIdeProject Project { get; }
    IIdeProjectItemCollection SubItems { get; }
  }

  /// <summary>
  /// Indexes are zero-based; Count and the indexer are all that IdeProjectItemEnumerator needs.
  /// </summary>
  public interface IIdeProjectItemCollection : IEnumerable
  {
    int Count { get; }
    IIdeProjectItem this[int index] { get; }
    IIdeProjectItem AddFromFile(string fileName);
  }

  public enum DotNetLanguage { Unknown, CSharp, MC, VB, Delphi }
  public enum BuildAction { None = 0, Compile = 1, Content = 2, EmbeddedResource = 3 }

  internal enum IdeKind { Unknown, Delphi, VisualStudio }
  internal enum ItemStatus { None, Added, Modified, Deleted, Renamed, Moved, Copied, Excluded, Included, Missing, Unchanged, Error }

  #endregion

  /// <summary>
  /// Mutable holder for a type's name, namespace and owning project item; Properties starts empty
  /// and callers fill it.
  /// </summary>
  public class IdeCodeType
  {
    private IIdeProjectItem _projectItem;
    private readonly string _name;
    private readonly string _namespace;
    private readonly ArrayList _properties = new ArrayList();

    public IdeCodeType(IIdeProjectItem projectItem, string name, string nameSpace)
    {
      _projectItem = projectItem;
      _name = name;
      _namespace = nameSpace;
    }

    public IIdeProjectItem ProjectItem
    {
      get { return _projectItem; }
      set { _projectItem = value; }
    }
    public string Name { get { return _name; } }
    /// <summary>
    /// Example: name "Order" in namespace "Shop" gives "Shop.Order"; a null namespace gives just
    /// "Order".
    /// </summary>
    public string FullName { get { return _namespace != null ? _namespace + "." + _name : _name; } }
    public ArrayList Properties { get { return _properties; } }
  }

  /// <summary>
  /// Immutable record of one property: its declaring type, its name, and its type name as a string.
  /// </summary>
  public class IdeCodeProperty
  {
    private readonly IdeCodeType _type;
    private readonly string _name;
    private readonly string _propertyType;

    public IdeCodeProperty(IdeCodeType type, string name, string propertyType)
    {
      _type = type;
      _name = name;
      _propertyType = propertyType;
    }

    public IdeCodeType IdeCodeType { get { return _type; } }
    public string Name { get { return _name; } }
    public string Type { get { return _propertyType; } }
  }

  /// <summary>
  /// Cursor over any IIdeProjectItemCollection; it starts before the first item at index -1 and
  /// re-reads Count on every MoveNext, so adding or removing items during enumeration changes the
  /// range.
  /// </summary>
  public class IdeProjectItemEnumerator : IEnumerator
  {
    private readonly IIdeProjectItemCollection _collection;
    private int _index = -1;

    public IdeProjectItemEnumerator(IIdeProjectItemCollection collection)
    {
      _collection = collection;
    }

    #region IEnumerator Members
    public object Current
    {
      get
      {
        try
        {
          // An out-of-range index, as before the first MoveNext or after the last, surfaces as
          // InvalidOperationException in line with the IEnumerator contract, provided the
          // collection throws IndexOutOfRangeException.
          return _collection[_index];
        }
        catch (IndexOutOfRangeException)
        {
          throw new InvalidOperationException();
        }
      }
    }

    public bool MoveNext()
    {
      // Example: with Count 2, successive calls return true, true, false and leave the index at 2;
      // further calls keep incrementing it.
      return ++_index < _collection.Count;
    }

    public void Reset()
    {
      _index = -1;
    }

    #endregion
  }

  /// <summary>
  /// Each method switches on DesignUtils.GetIdeKind(). Only VisualStudio is handled; any other value throws
  /// NotSupportedException, which is not caught.
  /// </summary>
  public sealed class IdeFactory
  {
    public static IIde CreateIde(IServiceProvider serviceProvider)
    {
      // The catch also covers the creation call, so a FileNotFoundException raised while building
      // the wrapper returns null too; every factory method here has the same shape.
      try
      {
        switch (DesignUtils.GetIdeKind())
        {
          case IdeKind.VisualStudio:
            return CreateVsIde(serviceProvider);
          default:
            throw new NotSupportedException("Unknown IDE.");
        }
      }
      catch (FileNotFoundException)
      {
        return null;
      }
    }

    public static IIdeProject CreateProject(System.ComponentModel.Design.IDesignerHost designerHost)
    {
      try
      {
        switch (DesignUtils.GetIdeKind())
        {
          case IdeKind.VisualStudio:
            return CreateVsIdeProject(designerHost);
          default:
            throw new NotSupportedException("Unknown IDE.");
        }
      }
      catch (FileNotFoundException)
      {
        return null;
      }
    }

    public static IIdeProject CreateProject(IServiceProvider serviceProvider)
    {
      try
      {
        switch (DesignUtils.GetIdeKind())
        {
          case IdeKind.VisualStudio:
            return CreateVsIdeProject(serviceProvider);
          default:
            throw new NotSupportedException("Unknown IDE.");
        }
      }
      catch (FileNotFoundException)
      {
        return null;
      }
    }

    public static IIdeProjectItem CreateProjectItem(System.ComponentModel.Design.IDesignerHost designerHost)
    {
      try
      {
        switch (DesignUtils.GetIdeKind())
        {
          case IdeKind.VisualStudio:
            return CreateVsIdeProjectItem(designerHost);
          default:
            throw new NotSupportedException("Unknown IDE.");
        }
      }
      catch (FileNotFoundException)
      {
        return null;
      }
    }
    #region Internal Methods
    private static VsIde CreateVsIde(IServiceProvider serviceProvider)
    {
      // Fetches the DTE automation object from the provider; VsIde.Create returns null when the
      // provider has none.
      return VsIde.Create((DTE)serviceProvider.GetService(typeof(DTE)));
    }

    private static VsIdeProject CreateVsIdeProject(System.ComponentModel.Design.IDesignerHost designerHost)
    {
      return VsIdeProject.Create(designerHost);
    }

    private static VsIdeProject CreateVsIdeProject(IServiceProvider serviceProvider)
    {
      // Uses the first of the active solution projects; the result is null when the service is
      // missing or no project is active.
      _DTE service = (_DTE)serviceProvider.GetService(typeof(_DTE));
      if (service != null)
      {
        // Cast to object[] because ActiveSolutionProjects is typed as object.
        object[] resultArray = (object[])service.ActiveSolutionProjects;
        if (resultArray != null && resultArray.Length > 0)
        {
          return new VsIdeProject((Project)resultArray[0]);
        }
      }
      return null;
    }

    private static VsIdeProjectItem CreateVsIdeProjectItem(System.ComponentModel.Design.IDesignerHost designerHost)
    {
      return VsIdeProjectItem.Create(designerHost);
    }
    #endregion
  }
}
