// Stands in for the web-site project interop (VsWebSite.Interop), which no registry serves: the
// web site's assembly references and code folders, as the code model reads and adds them.
using EnvDTE;

namespace VsWebSite
{
  /// <summary>
  /// A web site: the Object of a web-site project.
  /// </summary>
  public interface VSWebSite
  {
    AssemblyReferences References { get; }

    CodeFolders CodeFolders { get; }
  }

  /// <summary>
  /// The web site's assembly references.
  /// </summary>
  public interface AssemblyReferences
  {
    int Count { get; }

    /// <summary>
    /// The reference at a 1-based index.
    /// </summary>
    AssemblyReference Item(object index);

    /// <summary>
    /// Adds a reference to the assembly of that name, found in the global assembly cache.
    /// </summary>
    void AddFromGAC(string bstrAssemblyName);
  }

  /// <summary>
  /// One assembly reference of a web site.
  /// </summary>
  public interface AssemblyReference
  {
    string Name { get; }
  }

  /// <summary>
  /// The web site's code folders (App_Code).
  /// </summary>
  public interface CodeFolders
  {
    int Count { get; }

    /// <summary>
    /// The code folder at a 1-based index.
    /// </summary>
    CodeFolder Item(object index);

    /// <summary>
    /// Makes the folder at that path a code folder.
    /// </summary>
    CodeFolder Add(string Path);
  }

  /// <summary>
  /// One code folder of a web site.
  /// </summary>
  public interface CodeFolder
  {
    ProjectItem ProjectItem { get; }
  }
}
