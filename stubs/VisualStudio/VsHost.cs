// Stands in for Visual Studio as the project's library code meets it (EnvDTE.DTE and the service
// provider that gives it): a solution of one project read from a folder, the active document
// and its window, and the form designer's host (IDesignerHost) of a form or user control.
using System;
using System.ComponentModel.Design;
using EnvDTE;

namespace VisualStudio
{
  public sealed class VsHost : IServiceProvider
  {
    private ActiveFile _document;

    public VsHost(string folder)
    {
      Dte = Automation.Wrap<_DTE>(this);
      Project = new SolutionProject(this, folder);
    }

    #region Host side

    public _DTE Dte { get; }
    public SolutionProject Project { get; }

    /// <summary>
    /// Opens the project's file of that name as the active document: in the designer for a form
    /// or user control, else as code.
    /// </summary>
    public void Open(string fileName)
    {
      SolutionItem item = Project.Find(fileName);
      if (item == null)
        throw new ArgumentException("No file " + fileName + " in the project.");
      _document = new ActiveFile(item);
    }

    public object GetService(Type serviceType)
    {
      return serviceType == typeof(DTE) || serviceType == typeof(_DTE) ? Dte : null;
    }

    #endregion

    #region EnvDTE._DTE

    public Document ActiveDocument { get { return _document?.Proxy; } }
    public object ActiveSolutionProjects { get { return new object[] { Project.Proxy }; } }

    #endregion

    /// <summary>
    /// An open document (EnvDTE.Document) and its window (EnvDTE.Window).
    /// </summary>
    private sealed class ActiveFile
    {
      private readonly SolutionItem _item;

      public ActiveFile(SolutionItem item)
      {
        _item = item;
        string subType = (string)item.Proxy.Properties.Item("SubType").Value;
        if (subType == "Form" || subType == "UserControl")
          Designer = Automation.Wrap<IDesignerHost>(new FormDesigner(item));
        Proxy = Automation.Wrap<Document>(this);
      }

      public IDesignerHost Designer { get; }
      public Document Proxy { get; }

      #region EnvDTE.Document

      public string Name { get { return _item.Name; } }
      public ProjectItem ProjectItem { get { return _item.Proxy; } }
      public Window ActiveWindow { get { return Automation.Wrap<Window>(new DocumentWindow(Designer)); } }

      #endregion
    }

    /// <summary>
    /// A document window (EnvDTE.Window): its object is the designer's host, or none for code.
    /// </summary>
    private sealed class DocumentWindow
    {
      public DocumentWindow(IDesignerHost designer)
      {
        Object = designer;
      }

      public string Kind { get { return "Document"; } }
      public object Object { get; }
    }

    /// <summary>
    /// The form designer's host (IDesignerHost): it gives the designed file's ProjectItem.
    /// </summary>
    private sealed class FormDesigner
    {
      private readonly SolutionItem _item;

      public FormDesigner(SolutionItem item)
      {
        _item = item;
      }

      public object GetService(Type serviceType)
      {
        return serviceType == typeof(ProjectItem) ? _item.Proxy : null;
      }
    }
  }
}
