using EnvDTE;

namespace Devart.Common.Design
{
  /// <summary>
  /// The web-site project's objects as the code model reads them: the site, its code folders and
  /// each folder's project item.
  /// </summary>
  public class VsInterfaces
  {
    /// <summary>
    /// A web site (the Object of a web-site project).
    /// </summary>
    public interface a
    {
      /// <summary>
      /// The site's code folders.
      /// </summary>
      b k();
    }

    /// <summary>
    /// A web site's code folders.
    /// </summary>
    public interface b
    {
      /// <summary>
      /// The number of folders.
      /// </summary>
      int c();

      /// <summary>
      /// The folder at a 1-based index (1 to c()).
      /// </summary>
      VsInterfaces.c a(int index);

      /// <summary>
      /// The project item of the folder so named.
      /// </summary>
      ProjectItem a(string name);
    }

    /// <summary>
    /// A code folder.
    /// </summary>
    public interface c
    {
      /// <summary>
      /// The folder's project item.
      /// </summary>
      ProjectItem b();
    }
  }
}
