extern alias PartB;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Xml;
using Microsoft.VisualStudio.Data;
using Devart.Data.MySql.Vs.DDEX;

namespace Example
{
  /// <summary>
  /// The database tree as the IDE's server explorer drives it: connection, data source
  /// information, folders from the view support, objects through the object support's enumerator.
  /// </summary>
  internal static class Browse
  {
    #region browse

    /// <summary>
    /// browse &lt;001|002&gt; "&lt;connection string&gt;" [&lt;Type&gt; &lt;restriction&gt;...]
    /// </summary>
    internal static int Run(string[] args)
    {
      if (args.Length < 2 || (args[0] != "001" && args[0] != "002"))
      {
        Console.Error.WriteLine("usage: browse <001|002> \"<connection string>\" [<Type> <restriction>...]");
        return 2;
      }
      // Which part's enumerator the object support's class name is resolved in.
      Assembly part = args[0] == "001"
        ? typeof(MySqlProviderObjectFactory).Assembly
        : typeof(PartB::Devart.Data.MySql.Vs.DDEX.MySqlDataObjectEnumerator).Assembly;

      DataConnection connection = NewConnection(args[1]);
      if (!connection.Open(true))
      {
        Console.WriteLine("Connection not open.");
        return 1;
      }

      DataSourceInformation information = (DataSourceInformation)connection.GetService(typeof(DataSourceInformation));
      Console.WriteLine("Data source information:");
      foreach (string name in information.PropertyNames)
        Console.WriteLine("  " + name + " = " + information[name]);

      XmlDocument objects = ((DataObjectSupport)connection.GetService(typeof(DataObjectSupport))).Xml;
      if (args.Length > 2)
      {
        string[] restrictions = new string[args.Length - 3];
        Array.Copy(args, 3, restrictions, 0, restrictions.Length);
        DataReader reader = Enumerate(connection, part, objects, args[2], restrictions);
        Console.WriteLine(args[2] + ":");
        Print(reader, false);
        return 0;
      }

      string database = ((DbConnection)connection.ConnectionSupport.ProviderObject).Database;
      XmlDocument view = ((DataViewSupport)connection.GetService(typeof(DataViewSupport))).Xml;
      foreach (XmlElement folder in view.SelectNodes("/DataViewSupport/Folder"))
      {
        Console.WriteLine(folder.GetAttribute("name") + ":");
        string[] restrictions = folder.GetAttribute("restrictions").Replace("{Database}", database).Split(',');
        Print(Enumerate(connection, part, objects, folder.GetAttribute("type"), restrictions), true);
      }
      return 0;
    }

    /// <summary>
    /// Enumerates one type: its collection and enumerator from the object support, the given
    /// restrictions padded with nulls to the type's restriction count.
    /// </summary>
    private static DataReader Enumerate(DataConnection connection, Assembly part, XmlDocument objects, string typeName, string[] given)
    {
      XmlElement type = (XmlElement)objects.SelectSingleNode("/DataObjectSupport/Type[@name='" + typeName + "']");
      if (type == null)
        throw new ArgumentException("Unknown type " + typeName + ".");
      object[] restrictions = new object[Math.Max(given.Length, type.SelectNodes("Restriction").Count)];
      Array.Copy(given, restrictions, given.Length);

      DataObjectEnumerator enumerator = (DataObjectEnumerator)Activator.CreateInstance(part.GetType(type.GetAttribute("enumerator"), true));
      enumerator.Connection = connection;
      return enumerator.EnumerateObjects(typeName, null, restrictions, null, new object[] { type.GetAttribute("collection") });
    }

    /// <summary>
    /// Prints each row's Name (in the tree) or all its items.
    /// </summary>
    private static void Print(DataReader reader, bool nameOnly)
    {
      if (reader == null)
      {
        Console.WriteLine("  (no reader)");
        return;
      }
      using (reader)
        while (reader.Read())
        {
          if (nameOnly)
          {
            Console.WriteLine("  " + reader.GetItem("Name"));
            continue;
          }
          List<string> items = new List<string>();
          for (int i = 0; i < reader.ItemCount; i++)
            items.Add(reader.GetItemName(i) + "=" + reader.GetItem(i));
          Console.WriteLine("  " + string.Join("; ", items.ToArray()));
        }
    }

    #endregion

    #region split, compare

    /// <summary>
    /// split &lt;Type&gt; "&lt;identifier&gt;": the parts the identifier converter gives.
    /// </summary>
    internal static int Split(string[] args)
    {
      if (args.Length != 2)
      {
        Console.Error.WriteLine("usage: split <Type> \"<identifier>\"");
        return 2;
      }
      DataObjectIdentifierConverter converter = (DataObjectIdentifierConverter)NewConnection("").GetService(typeof(DataObjectIdentifierConverter));
      object[] parts;
      try
      {
        parts = converter.ConvertToIdentifier(args[0], args[1]);
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.GetType().Name + ": " + ex.Message);
        return 1;
      }
      for (int i = 0; i < parts.Length; i++)
        Console.WriteLine(i + ": " + (parts[i] == null ? "(null)" : parts[i]));
      Console.WriteLine("as string: " + converter.ConvertToString(args[0], parts));
      return 0;
    }

    /// <summary>
    /// compare &lt;versionA&gt; &lt;versionB&gt;: the sign of the version comparer's answer.
    /// </summary>
    internal static int Compare(string[] args)
    {
      if (args.Length != 2)
      {
        Console.Error.WriteLine("usage: compare <versionA> <versionB>");
        return 2;
      }
      DataSourceVersionComparer comparer = (DataSourceVersionComparer)NewConnection("").GetService(typeof(DataSourceVersionComparer));
      Console.WriteLine(Math.Sign(comparer.Compare(args[0], args[1])));
      return 0;
    }

    #endregion

    /// <summary>
    /// Where the IDE goes on once the package has registered its factory service: the factory's
    /// connection support, and a connection on it (not opened; the converter and the comparer
    /// need no server).
    /// </summary>
    private static DataConnection NewConnection(string connectionString)
    {
      DataProviderObjectFactory factory = new MySqlProviderObjectFactory();
      return new DataConnection((DataConnectionSupport)factory.CreateObject(typeof(DataConnectionSupport)), connectionString);
    }
  }
}
