/*
 * Exposes a COM connection point container's help events as .NET events. Each added handler gets
 * its own AdviseSink, which is advised on a connection point that Initialize looks up lazily by
 * the IVsHelpEvents GUID. The sink keeps its cookie and forwards calls to its one handler.
 * Removing the only remaining sink, or calling Dispose, unadvises and drops the connection point
 * and list, so the next add looks it up again. Every access to these shared fields happens under a
 * lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.VisualStudio.Help.Interop
{
  internal sealed class HelpEventsConnection : IVsHelpEvents_Event, System.IDisposable
  {
    private System.Collections.ArrayList sinks;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer connectionPointContainer;
    public HelpEventsConnection(object source)
    {
      connectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)source;
    }

    event IVsHelpEvents_OnCollectionChangedEventHandler IVsHelpEvents_Event.OnCollectionChanged
    {
      add
      {
        lock (this)
        {
          if (connectionPoint == null)
          {
            // The first add after construction, or after the list was dropped, finds the
            // connection point and creates a new list.
            this.Initialize();
          }
          AdviseSink sink = new AdviseSink();
          int cookie = 0;
          // The cookie returned here is what Unadvise needs later to detach exactly this sink.
          connectionPoint.Advise(sink, out cookie);
          sink.cookie = cookie;
          sink.collectionChangedHandler = value;
          sinks.Add(sink);
        }
      }
      remove
      {
        lock (this)
        {
          AdviseSink sink;
          int count = sinks == null ? 0 : sinks.Count;
          int index = 0;
          // Removing with no list or an empty list is a no-op.
          if (0 >= count)
          {
            return;
          }
          do
          {
            sink = (AdviseSink)sinks[index];
            // Only the first sink whose handler equals value is removed. Sinks made for the filter
            // event have a null handler here and are skipped.
            if (sink.collectionChangedHandler != null && sink.collectionChangedHandler.Equals(value))
            {
              sinks.RemoveAt(index);
              connectionPoint.Unadvise(sink.cookie);
              // count is the size before removal. With two sinks, removing one breaks and keeps
              // the connection; removing the other then sees count 1 and clears both fields.
              if (count > 1)
              {
                break;
              }
              connectionPoint = null;
              sinks = null;
              return;
            }
            // If no handler matches, nothing changes.
            index++;
          }
          while (index < count);
        }
      }
    }

    event IVsHelpEvents_OnFilterChangedEventHandler IVsHelpEvents_Event.OnFilterChanged
    {
      add
      {
        lock (this)
        {
          if (connectionPoint == null)
          {
            this.Initialize();
          }
          AdviseSink sink = new AdviseSink();
          int cookie = 0;
          connectionPoint.Advise(sink, out cookie);
          sink.cookie = cookie;
          sink.filterChangedHandler = value;
          sinks.Add(sink);
        }
      }
      remove
      {
        lock (this)
        {
          AdviseSink sink;
          int count = sinks == null ? 0 : sinks.Count;
          int index = 0;
          if (0 >= count)
          {
            return;
          }
          do
          {
            sink = (AdviseSink)sinks[index];
            if (sink.filterChangedHandler != null && sink.filterChangedHandler.Equals(value))
            {
              sinks.RemoveAt(index);
              connectionPoint.Unadvise(sink.cookie);
              if (count > 1)
              {
                break;
              }
              connectionPoint = null;
              sinks = null;
              return;
            }
            index++;
          }
          while (index < count);
        }
      }
    }

    /// <summary>
    /// Unadvises any remaining sinks if the owner never called Dispose.
    /// </summary>
    ~HelpEventsConnection()
    {
      this.Dispose();
    }

    public void Dispose()
    {
      lock (this)
      {
        try
        {
          if (connectionPoint == null)
          {
            return;
          }
          // Unadvises every sink in list order, then clears both fields so later adds call
          // Initialize again.
          int count = sinks.Count;
          int index = 0;
          if (0 >= count)
          {
            return;
          }
          do
          {
            AdviseSink sink = (AdviseSink)sinks[index];
            connectionPoint.Unadvise(sink.cookie);
            index++;
          }
          while (index < count);
          connectionPoint = null;
          sinks = null;
        }
        catch (System.Exception)
        {
          return;
        }
      }
      // Reached only after every sink was unadvised, so the finalizer need not run.
      System.GC.SuppressFinalize(this);
    }

    private void Initialize()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint point = null;
      // The event interface's GUID picks which connection point the container returns.
      System.Guid guid = typeof(IVsHelpEvents).GUID;
      connectionPointContainer.FindConnectionPoint(ref guid, out point);
      connectionPoint = point;
      sinks = new System.Collections.ArrayList();
    }
  }

  /// <summary>
  /// Only IVsHelpEvents is visible to COM, not a generated class interface. Each sink holds one
  /// handler and leaves the other null, so calls for the other event are ignored.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  internal sealed class AdviseSink : IVsHelpEvents
  {
    public int cookie;
    public IVsHelpEvents_OnCollectionChangedEventHandler collectionChangedHandler;
    public IVsHelpEvents_OnFilterChangedEventHandler filterChangedHandler;
    internal AdviseSink()
    {
      cookie = 0;
      collectionChangedHandler = null;
      filterChangedHandler = null;
    }
    public void OnCollectionChanged(string bstrNewCollection, string bstrNewFilter)
    {
      if (collectionChangedHandler != null)
      {
        collectionChangedHandler.Invoke(bstrNewCollection, bstrNewFilter);
      }
    }
    public void OnFilterChanged(string bstrNewFilter)
    {
      if (filterChangedHandler != null)
      {
        filterChangedHandler.Invoke(bstrNewFilter);
      }
    }
  }
}
