/*
 * Checks the IDE project wrapper over a VsHost opened on a temporary folder. The tests read its
 * name, language, namespace, items, sub-items, build actions, references and custom-tool
 * namespace. They also check that added files, references and web-site App_Code folders show up in
 * the host's project. Each test writes its files with Host and Write under a unique folder, then
 * wraps host.Project.Proxy or goes through IdeFactory, and Dispose deletes the tree. Names and
 * Item look items up by name, so the order in which the host lists them does not matter.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using Devart.Common.Design;
using VisualStudio;
using VSLangProj;
using VsWebSite;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The IDE code model over the stand-in Visual Studio host, each project read from a folder made
  /// here.
  /// </summary>
  public sealed class IdeCodeModelTests : IDisposable
  {
    private const string FormCode = "class Form1 : System.Windows.Forms.Form { }";
    /// <summary>
    /// The "N" format gives 32 hex digits without dashes, so every test instance gets its own
    /// folder.
    /// </summary>
    private readonly string _root = Path.Combine(Path.GetTempPath(), "ide-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
      // The delete is recursive and runs after each test, because xUnit disposes the class
      // instance that ran it.
      Directory.Delete(_root, true);
    }

    #region Helpers

    /// <summary>
    /// Writes the files ("path" or "path|content") under the folder and opens it.
    /// </summary>
    private VsHost Host(string folder, params string[] files)
    {
      // The project folder is created even when no files are given.
      Directory.CreateDirectory(Path.Combine(_root, folder));
      foreach (string file in files)
        Write(Path.Combine(folder, file.Split('|')[0]), file.Contains('|') ? file.Split('|')[1] : "");
      return new VsHost(Path.Combine(_root, folder));
    }

    private string Write(string file, string content = "")
    {
      string path = Path.Combine(_root, file);
      // Parent folders are created so that nested paths such as "Lib/Util.vb" can be written.
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, content);
      // The full path is returned so callers can pass it to AddFromFile and compare it with the
      // item's Path.
      return path;
    }

    private static string Names(IIdeProjectItemCollection items)
    {
      // Names are sorted and joined with commas, for example "Form1.cs,Lib".
      return string.Join(",", items.Cast<IIdeProjectItem>().Select(i => i.Name).OrderBy(n => n));
    }

    private static IIdeProjectItem Item(IIdeProjectItemCollection items, string name)
    {
      // First throws when no item has that name, which fails the test.
      return items.Cast<IIdeProjectItem>().First(i => i.Name == name);
    }

    #endregion

    [Fact]
    public void TheFactoryGivesTheActiveProjectWithItsItemsAndReferences()
    {
      IIdeProject project = IdeFactory.CreateProject(Host("App", "Program.cs"));
      project.AddReference("System.Xml");
      Assert.Equal("App", project.Name);
      Assert.Equal(DotNetLanguage.CSharp, project.Language);
      Assert.Equal("App", project.DefaultNamespace);
      Assert.Equal("Program.cs", Names(project.Items));
      // The single reference must resolve to a System.Xml.dll that exists on disk.
      string path = Assert.Single(project.GetReferencedAssembliesPaths());
      Assert.Equal("System.Xml.dll", Path.GetFileName(path));
      Assert.True(File.Exists(path));
    }

    [Fact]
    public void ItemsHoldFoldersFilesAndSubItemsAndTakeNewFiles()
    {
      VsHost host = Host("App", "Form1.cs|" + FormCode, "Form1.Designer.cs", "Form1.resx", "Lib/Util.vb");
      VsIdeProject project = new VsIdeProject(host.Project.Proxy);
      // Form1.Designer.cs and Form1.resx sit under Form1.cs, not at the top, so only two top-level
      // items exist and index 2 throws.
      Assert.Equal("Form1.cs,Lib", Names(project.Items));
      IIdeProjectItem form = Item(project.Items, "Form1.cs");
      Assert.Equal("Form1.Designer.cs,Form1.resx", Names(form.SubItems));
      Assert.Equal(BuildAction.EmbeddedResource, Item(form.SubItems, "Form1.resx").BuildAction);
      Assert.Equal(DotNetLanguage.VB, Item(project.Items, "Lib").SubItems[0].Language);
      Assert.Throws<IndexOutOfRangeException>(() => project.Items[2]);

      // The file is written under the root, outside the project folder, and the added item keeps
      // that full path.
      string extra = Write("Form1.Extra.cs");
      IIdeProjectItem added = form.SubItems.AddFromFile(extra);
      Assert.Equal(extra, added.Path);
      Assert.True(added.IsCodeFile);
      // The two existing sub-items plus the added one give 3, and removing it brings the count
      // back to 2.
      Assert.Equal(3, form.SubItems.Count);
      added.RemoveFromProject();
      Assert.Equal(2, form.SubItems.Count);
      project.Items.AddFromFile(Write("readme.txt"));
      Assert.Equal("Form1.cs,Lib,readme.txt", Names(project.Items));
    }

    [Theory]
    [InlineData("App", "Program.cs")]
    [InlineData("Site", "web.config")]
    public void AReferenceIsAddedOnce(string folder, string file)
    {
      VsHost host = Host(folder, file);
      VsIdeProject project = new VsIdeProject(host.Project.Proxy);
      project.AddReference("System.Xml");
      project.AddReference("System.Xml");
      project.AddReference("System.Data");
      object model = host.Project.Proxy.Object;
      // The repeated System.Xml counts once, so two references remain; a web site is counted
      // through VSWebSite and any other project through VSProject.
      Assert.Equal(2, project.IsWebProject ? ((VSWebSite)model).References.Count : ((VSProject)model).References.Count);
    }

    [Fact]
    public void AWebSiteFindsItsAppCodeFolderWithoutRegardToCase()
    {
      // The folder is spelled "app_code" in lower case, and B.cs added to the site's items lands
      // under it.
      VsIdeProject site = new VsIdeProject(Host("Site", "web.config", "app_code/A.cs", "Default.aspx").Project.Proxy);
      Assert.True(site.IsWebProject);
      Assert.Null(site.DefaultNamespace);
      IIdeProjectItem appCode = site.GetWebAppCodeItem();
      Assert.Equal("app_code", appCode.Name);
      site.Items.AddFromFile(Write("B.cs"));
      Assert.Equal("A.cs,B.cs", Names(appCode.SubItems));
    }

    [Fact]
    public void AWebSiteWithoutAppCodeGetsOne()
    {
      VsIdeProject site = new VsIdeProject(Host("Site", "web.config").Project.Proxy);
      // With no such folder, one named App_Code is created on disk and listed among the site's
      // items.
      Assert.Equal("App_Code", site.GetWebAppCodeItem().Name);
      Assert.True(Directory.Exists(Path.Combine(_root, "Site", "App_Code")));
      Assert.Equal("App_Code,web.config", Names(site.Items));
    }

    [Theory]
    [InlineData("Form1.cs", "Form1.cs", true)]
    [InlineData("Control1.cs", "Control1.cs", true)]
    [InlineData("Program.cs", "App", false)]
    [InlineData(null, "App", false)]
    public void GetCurrentProjectTakesAFormsDesignerOrElseTheFirstProject(string open, string documentName, bool designer)
    {
      // Form1 derives from Form and Control1 from UserControl. Opening either gives a designer
      // host and the file's name, while opening Program.cs, or nothing at all, gives the project
      // name "App" and no designer host.
      VsHost host = Host("App", "Form1.cs|" + FormCode, "Control1.cs|class Control1 : UserControl { }", "Program.cs");
      if (open != null)
        host.Open(open);
      IDesignerHost designerHost;
      IIdeProject project;
      string name;
      VsIdeProject.GetCurrentProject(host.Dte, out designerHost, out project, out name);
      Assert.Equal(documentName, name);
      Assert.True(project.Equals(host.Project.Proxy));
      Assert.Equal(designer, designerHost != null);
      if (designer)
        Assert.Equal(open, VsIdeProjectItem.Create(designerHost).Name);
    }

    [Theory]
    [InlineData("Gen", "Main.cs")]
    [InlineData("Gen", "Main.vb")]
    [InlineData("", "notes.txt")]
    [InlineData("", "web.config", "app_code/A.cs")]
    public void CustomToolNamespaceIsKeptInCodeProjectsOnly(string expected, params string[] files)
    {
      // data.xsd is added in every case. "Gen" reads back only in the C# and VB projects, and as
      // "" in the text-only project and the web site.
      VsHost host = Host("P", files.Concat(new[] { "data.xsd" }).ToArray());
      IIdeProjectItem item = Item(new VsIdeProject(host.Project.Proxy).Items, "data.xsd");
      Assert.Equal("", item.CustomToolNamespace);
      item.CustomToolNamespace = "Gen";
      Assert.Equal(expected, item.CustomToolNamespace);
    }
  }
}
