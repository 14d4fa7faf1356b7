/*
 * Subscribes one handler each to a help source's filter-changed and collection-changed events,
 * sets the filter and then the collection from the arguments, then detaches both handlers and sets
 * them again with an empty filter. Any handler line printed after the unsubscribe message
 * therefore comes from a handler that was not detached.
 */
using System;
using Microsoft.VisualStudio.Help.Interop;
using VisualStudio;

namespace Example
{
  /// <summary>
  /// `help [filter] [collection]`: subscribes to the help system's filter and collection changes
  /// through its events interface, changes both, then unsubscribes and changes them again.
  /// </summary>
  internal static class HelpCommand
  {
    internal static int Run(string[] args)
    {
      string filter = args.Length > 0 ? args[0] : "Visual C#";
      string collection = args.Length > 1 ? args[1] : "MS.VSCC.v90";
      HelpSource help = new HelpSource();
      IVsHelpEvents_Event events = help.Events;
      Console.WriteLine("provider: " + events.GetType().FullName);

      IVsHelpEvents_OnFilterChangedEventHandler onFilter =
        newFilter => Console.WriteLine("  filter changed: " + newFilter);
      IVsHelpEvents_OnCollectionChangedEventHandler onCollection =
        (newCollection, newFilter) => Console.WriteLine("  collection changed: " + newCollection + ", filter " + newFilter);
      events.OnFilterChanged += onFilter;
      events.OnCollectionChanged += onCollection;

      Console.WriteLine("subscribed; filter := " + filter);
      help.Filter = filter;
      Console.WriteLine("collection := " + collection);
      help.SetCollection(collection, filter);

      // Removal is given the same delegate objects that were added, which is why they are kept in
      // locals; a newly written lambda would not match them.
      events.OnFilterChanged -= onFilter;
      events.OnCollectionChanged -= onCollection;
      Console.WriteLine("unsubscribed; filter := (none), collection := " + collection + " (nothing should follow)");
      help.Filter = "";
      help.SetCollection(collection, "");
      return 0;
    }
  }
}
