// Stands in for the web-site project interop (VsWebSite.Interop), which no registry serves: the
// web site's assembly references, as the code model reads and adds them.
namespace VsWebSite
{
  /// <summary>
  /// A web site: the Object of a web-site project.
  /// </summary>
  public interface VSWebSite
  {
    AssemblyReferences References { get; }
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
}
