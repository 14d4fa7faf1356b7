/*
 * Forwards COM connection-point help notifications to .NET event handlers. HelpEventsSubscriber
 * casts its source to IConnectionPointContainer and looks up the IVsHelpEvents connection point on
 * the first add. It then advises a new HelpEventsSink for each handler added. COM calls that sink,
 * which passes the call to the single handler it holds. Removing a handler unadvises its sink by
 * cookie, and Dispose unadvises every sink still listed. Both then drop the connection point, so a
 * later add looks it up again.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Help.Interop;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Microsoft.VisualStudio.Help.Interop
{
  internal sealed class HelpEventsSubscriber : IVsHelpEvents_Event, System.IDisposable
  {
    /// <summary>
    /// Holds the advised HelpEventsSink objects. It is null until the first add, and becomes null
    /// again after the last removal or a Dispose.
    /// </summary>
    private ArrayList subscriptions;
    /// <summary>
    /// Also serves as the "initialized" flag: add checks it for null to decide whether
    /// InitializeConnectionPoint must run first.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer container;

    public HelpEventsSubscriber(object source)
    {
      this.container = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) source;
    }

    public event IVsHelpEvents_OnCollectionChangedEventHandler OnCollectionChanged
    {
      add
      {
        // Locks the instance so add, remove and Dispose never change the shared list and
        // connection point at the same time.
        lock (this)
        {
          if (this.connectionPoint == null)
            this.InitializeConnectionPoint();
          HelpEventsSink sink = new HelpEventsSink();
          int pdwCookie = 0;
          // Advise returns the cookie, which is stored on the sink because Unadvise needs that
          // exact value to detach it later.
          this.connectionPoint.Advise(sink, out pdwCookie);
          sink.Cookie = pdwCookie;
          sink.CollectionChangedHandler = value;
          this.subscriptions.Add(sink);
        }
      }
      remove
      {
        lock (this)
        {
          if (this.subscriptions == null)
            return;
          int count = this.subscriptions.Count;
          for (int index = 0; index < count; ++index)
          {
            HelpEventsSink sink = (HelpEventsSink) this.subscriptions[index];
            // Delegate equality finds the sink that was created for this handler. Only the first
            // match is removed, so a handler added twice needs two removals.
            if (sink.CollectionChangedHandler != null && sink.CollectionChangedHandler.Equals(value))
            {
              this.subscriptions.RemoveAt(index);
              this.connectionPoint.Unadvise(sink.Cookie);
              // count was taken before RemoveAt, so a value of 1 means the list is now empty.
              // Example: with one sink, count is 1, the sink is removed and both fields are reset,
              // so the next add calls FindConnectionPoint again.
              if (count <= 1)
              {
                this.connectionPoint = null;
                this.subscriptions = null;
              }
              break;
            }
          }
        }
      }
    }

    public event IVsHelpEvents_OnFilterChangedEventHandler OnFilterChanged
    {
      add
      {
        lock (this)
        {
          if (this.connectionPoint == null)
            this.InitializeConnectionPoint();
          HelpEventsSink sink = new HelpEventsSink();
          int pdwCookie = 0;
          this.connectionPoint.Advise(sink, out pdwCookie);
          sink.Cookie = pdwCookie;
          sink.FilterChangedHandler = value;
          this.subscriptions.Add(sink);
        }
      }
      remove
      {
        lock (this)
        {
          if (this.subscriptions == null)
            return;
          int count = this.subscriptions.Count;
          for (int index = 0; index < count; ++index)
          {
            HelpEventsSink sink = (HelpEventsSink) this.subscriptions[index];
            if (sink.FilterChangedHandler != null && sink.FilterChangedHandler.Equals(value))
            {
              this.subscriptions.RemoveAt(index);
              this.connectionPoint.Unadvise(sink.Cookie);
              if (count <= 1)
              {
                this.connectionPoint = null;
                this.subscriptions = null;
              }
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// The finalizer runs the same Dispose path, so sinks still advised are unadvised even if
    /// Dispose is never called explicitly.
    /// </summary>
    ~HelpEventsSubscriber() => this.Dispose();

    public void Dispose()
    {
      Monitor.Enter(this);
      try
      {
        if (this.connectionPoint == null)
          return;
        // Sinks are unadvised, then the list and connection point are dropped.
        int count = this.subscriptions.Count;
        if (count <= 0)
          return;
        for (int index = 0; index < count; ++index)
        {
          HelpEventsSink sink = (HelpEventsSink) this.subscriptions[index];
          this.connectionPoint.Unadvise(sink.Cookie);
        }
        this.connectionPoint = null;
        this.subscriptions = null;
      }
      catch (System.Exception)
      {
        // Any exception from Unadvise is swallowed here. The return skips SuppressFinalize, so the
        // finalizer will call Dispose again later.
        return;
      }
      finally
      {
        Monitor.Exit(this);
      }
      System.GC.SuppressFinalize(this);
    }

    private void InitializeConnectionPoint()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
      Guid guid = typeof(IVsHelpEvents).GUID;
      // FindConnectionPoint with the event interface's id; a failure HRESULT
      // surfaces as a COM exception out of add.
      this.container.FindConnectionPoint(ref guid, out ppCP);
      this.connectionPoint = ppCP;
      this.subscriptions = new ArrayList();
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  internal sealed class HelpEventsSink : IVsHelpEvents
  {
    public int Cookie;
    public IVsHelpEvents_OnCollectionChangedEventHandler CollectionChangedHandler;
    public IVsHelpEvents_OnFilterChangedEventHandler FilterChangedHandler;

    internal HelpEventsSink()
    {
      this.Cookie = 0;
      this.CollectionChangedHandler = null;
      this.FilterChangedHandler = null;
    }

    /// <summary>
    /// COM calls both callbacks on every sink, but each sink carries only one handler kind, so the
    /// callback without a handler does nothing.
    /// </summary>
    public void OnCollectionChanged(string bstrNewCollection, string bstrNewFilter)
    {
      if (this.CollectionChangedHandler == null)
        return;
      this.CollectionChangedHandler(bstrNewCollection, bstrNewFilter);
    }

    public void OnFilterChanged(string bstrNewFilter)
    {
      if (this.FilterChangedHandler == null)
        return;
      this.FilterChangedHandler(bstrNewFilter);
    }
  }
}
