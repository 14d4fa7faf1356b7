/*
 * Checks that help-event handlers added through the help source's Events object receive filter and
 * collection changes until they are removed, that each added copy of a handler is removed on its
 * own, that adding again after the last removal still works, and that disposing Events detaches
 * every handler. Handlers log their calls as strings in a shared list, and each test checks that
 * list at the end.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Help.Interop;
using VisualStudio;
using Xunit;

namespace Tests
{
  /// <summary>
  /// Help events through the provider that IVsHelpEvents_Event's ComEventInterface attribute
  /// names, made on the stand-in help source as the runtime would on the COM object.
  /// </summary>
  public class HelpEventsTests
  {
    /// <summary>
    /// xUnit makes a new class instance for every test, so each test starts with its own source and
    /// an empty log.
    /// </summary>
    private readonly HelpSource _help = new HelpSource();
    private readonly List<string> _seen = new List<string>();

    /// <summary>
    /// Each call returns a new delegate that logs the name and the new filter, so Filter("a")
    /// receiving "1" adds "a 1".
    /// </summary>
    private IVsHelpEvents_OnFilterChangedEventHandler Filter(string name)
    {
      return filter => _seen.Add(name + " " + filter);
    }

    [Fact]
    public void HandlersReceiveChangesUntilRemoved()
    {
      IVsHelpEvents_Event events = _help.Events;
      // The Events object must be the subscriber type, so the handlers below go through it.
      Assert.IsType<HelpEventsSubscriber>(events);
      IVsHelpEvents_OnFilterChangedEventHandler onFilter = Filter("filter");
      IVsHelpEvents_OnCollectionChangedEventHandler onCollection = (c, f) => _seen.Add("collection " + c + " " + f);
      events.OnFilterChanged += onFilter;
      events.OnCollectionChanged += onCollection;
      _help.Filter = "C#";
      _help.SetCollection("Docs", "VB");
      events.OnFilterChanged -= onFilter;
      events.OnCollectionChanged -= onCollection;
      // Changes made after both removals must log nothing, which leaves only the first two
      // entries.
      _help.Filter = "none";
      _help.SetCollection("Other", "");
      Assert.Equal(new[] { "filter C#", "collection Docs VB" }, _seen);
    }

    [Fact]
    public void EachSubscriptionIsRemovedOnItsOwn()
    {
      IVsHelpEvents_OnFilterChangedEventHandler a = Filter("a"), b = Filter("b");
      _help.Events.OnFilterChanged += a;
      // Adding a twice makes the first change log "a 1" twice, and removing a once drops only one
      // copy, so "2" logs a once and b once.
      _help.Events.OnFilterChanged += a;
      _help.Events.OnFilterChanged += b;
      _help.Filter = "1";
      _help.Events.OnFilterChanged -= a;
      _help.Filter = "2";
      _help.Events.OnFilterChanged -= a;
      _help.Events.OnFilterChanged -= b;
      _help.Filter = "3";
      Assert.Equal(new[] { "a 1", "a 1", "b 1", "a 2", "b 2" }, _seen);
    }

    [Fact]
    public void SubscribingAgainAfterTheLastRemovalFindsTheConnectionPointAgain()
    {
      IVsHelpEvents_OnFilterChangedEventHandler a = Filter("a");
      _help.Events.OnFilterChanged += a;
      _help.Events.OnFilterChanged -= a;
      // A second removal of a handler that is already gone must do nothing, and the next add must
      // still reach the source.
      _help.Events.OnFilterChanged -= a;
      _help.Events.OnFilterChanged += a;
      _help.Filter = "1";
      Assert.Equal(new[] { "a 1" }, _seen);
    }

    [Fact]
    public void DisposeDetachesEverySubscription()
    {
      _help.Events.OnFilterChanged += Filter("a");
      _help.Events.OnCollectionChanged += (c, f) => _seen.Add(c);
      ((System.IDisposable)_help.Events).Dispose();
      _help.SetCollection("Docs", "1");
      _help.Filter = "2";
      Assert.Empty(_seen);
    }
  }
}
