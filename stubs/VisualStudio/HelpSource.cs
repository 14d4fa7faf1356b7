// Stands in for the help system's object as its events reach subscribers: a connection point
// container (IConnectionPointContainer) with one connection point, for IVsHelpEvents, and the
// filter and collection whose changes it reports to the advised sinks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.VisualStudio.Help.Interop;

namespace VisualStudio
{
  public sealed class HelpSource : IConnectionPointContainer
  {
    private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
    private const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);
    private readonly HelpEventsPoint _point = new HelpEventsPoint();
    private IVsHelpEvents_Event _events;

    #region Help object

    public string Filter
    {
      set { _point.Call(sink => sink.OnFilterChanged(value)); }
    }

    public void SetCollection(string collection, string filter)
    {
      _point.Call(sink => sink.OnCollectionChanged(collection, filter));
    }

    /// <summary>
    /// The object's events as the runtime gives them for a COM object: through the provider that
    /// IVsHelpEvents_Event's ComEventInterface attribute names, made once on this object.
    /// </summary>
    public IVsHelpEvents_Event Events
    {
      get
      {
        if (_events == null)
        {
          ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
            typeof(IVsHelpEvents_Event), typeof(ComEventInterfaceAttribute));
          _events = (IVsHelpEvents_Event)Activator.CreateInstance(attribute.EventProvider,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
        }
        return _events;
      }
    }

    #endregion

    #region IConnectionPointContainer

    public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
    {
      if (riid != typeof(IVsHelpEvents).GUID)
        throw new COMException("No connection point for " + riid + ".", CONNECT_E_NOCONNECTION);
      ppCP = _point;
    }

    public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
    {
      throw new NotImplementedException();
    }

    #endregion

    /// <summary>
    /// The connection point for IVsHelpEvents: advised sinks kept by cookie.
    /// </summary>
    private sealed class HelpEventsPoint : IConnectionPoint
    {
      private readonly SortedDictionary<int, IVsHelpEvents> _sinks = new SortedDictionary<int, IVsHelpEvents>();
      private int _lastCookie;

      public void Call(Action<IVsHelpEvents> call)
      {
        foreach (IVsHelpEvents sink in _sinks.Values.ToList())
          call(sink);
      }

      public void Advise(object pUnkSink, out int pdwCookie)
      {
        IVsHelpEvents sink = pUnkSink as IVsHelpEvents;
        if (sink == null)
          throw new COMException("The sink is no IVsHelpEvents.", CONNECT_E_CANNOTCONNECT);
        pdwCookie = ++_lastCookie;
        _sinks.Add(pdwCookie, sink);
      }

      public void Unadvise(int dwCookie)
      {
        if (!_sinks.Remove(dwCookie))
          throw new COMException("No connection " + dwCookie + ".", CONNECT_E_NOCONNECTION);
      }

      public void GetConnectionInterface(out Guid pIID)
      {
        throw new NotImplementedException();
      }

      public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
      {
        throw new NotImplementedException();
      }

      public void EnumConnections(out IEnumConnections ppEnum)
      {
        throw new NotImplementedException();
      }
    }
  }
}
