// Stands in for the COM side of Visual Studio's automation objects: a plain class of this folder
// is handed out through the real interop interfaces (EnvDTE, VSLangProj, VsWebSite,
// IDesignerHost), each call going to the class's member of the same name and parameters. Members
// the class lacks were never called and throw NotImplementedException.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Castle.DynamicProxy;

namespace VisualStudio
{
  public static class Automation
  {
    private static readonly ProxyGenerator Generator = new ProxyGenerator();

    /// <summary>
    /// An object that implements T and the extra interfaces over the given class.
    /// </summary>
    public static T Wrap<T>(object backing, params Type[] extra) where T : class
    {
      return (T)Generator.CreateInterfaceProxyWithoutTarget(typeof(T), extra, new ByName(backing));
    }

    private sealed class ByName : IInterceptor
    {
      private readonly object _backing;

      public ByName(object backing)
      {
        _backing = backing;
      }

      public void Intercept(IInvocation invocation)
      {
        MethodInfo called = invocation.Method;
        Type[] types = Array.ConvertAll(called.GetParameters(), p => p.ParameterType);
        MethodInfo method = _backing.GetType().GetMethod(called.Name, types);
        if (method == null)
          throw new NotImplementedException(called.DeclaringType.FullName + "." + called.Name);
        try
        {
          invocation.ReturnValue = method.Invoke(_backing, invocation.Arguments);
        }
        catch (TargetInvocationException e)
        {
          ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
      }
    }
  }
}
