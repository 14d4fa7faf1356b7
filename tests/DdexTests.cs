/*
 * Checks the MySQL DDEX provider against the live database described by Db: opening, which
 * services each connection makes once or afresh, enumerating tables, routines, columns, keys and
 * indexes, converting identifiers, describing the source and comparing versions. Enumeration runs
 * in both provider assemblies, part A and part B, the latter reached through the PartB extern
 * alias. Connect builds an unopened DataConnection as the host would. Enumerate picks the
 * enumerator class and collection named in the provider's DataObjectSupport XML, and Rows flattens
 * a reader into strings joined with '|'. Scratch wraps the rules tests in a throwaway database.
 */
extern alias PartB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using Devart.Data.MySql.Vs.DDEX;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;
using Xunit;
using EnumeratorB = PartB::Devart.Data.MySql.Vs.DDEX.MySqlDataObjectEnumerator;

namespace Tests
{
  public class DdexTests
  {
    #region Host side

    /// <summary>What the host does: the connection support from the provider's factory, a DataConnection on it.</summary>
    internal static DataConnection Connect(string connectionString)
    {
      // Only builds the connection; nothing is opened until Open is called.
      return new DataConnection((DataConnectionSupport)new MySqlProviderObjectFactory().CreateObject(typeof(DataConnectionSupport)), connectionString);
    }

    static DataConnection Opened()
    {
      DataConnection connection = Connect(Db.ConnectionString);
      // Open(false) opens without prompting for missing settings and must report true.
      Assert.True(connection.Open(false));
      return connection;
    }

    /// <summary>Enumerates a type through the collection and enumerator class the object support names, in part A or B.</summary>
    static DataReader Enumerate(DataConnection connection, string part, string type, params object[] restrictions)
    {
      // Finds the Type element whose name attribute equals the type; its enumerator attribute
      // names the class and its collection attribute the collection passed to EnumerateObjects.
      XmlElement node = (XmlElement)((DataObjectSupport)connection.GetService(typeof(DataObjectSupport))).Xml
        .SelectSingleNode("/DataObjectSupport/Type[@name='" + type + "']");
      // Part A takes the class from the assembly of MySqlProviderObjectFactory; any other part
      // takes it from the assembly of the PartB enumerator.
      Assembly assembly = (part == "A" ? typeof(MySqlProviderObjectFactory) : typeof(EnumeratorB)).Assembly;
      // With throwOnError true, GetType throws when the named class is not in that assembly
      // instead of returning null.
      DataObjectEnumerator enumerator = (DataObjectEnumerator)Activator.CreateInstance(assembly.GetType(node.GetAttribute("enumerator"), true));
      enumerator.Connection = connection;
      // Restrictions pass through unchanged; the collection name goes in the parameters array.
      return enumerator.EnumerateObjects(type, null, restrictions, null, new object[] { node.GetAttribute("collection") });
    }

    /// <summary>Each row's items joined with '|'.</summary>
    static string[] Rows(DataReader reader, params string[] items)
    {
      List<string> rows = new List<string>();
      // The reader is disposed once read, even when reading throws.
      using (reader)
        while (reader.Read())
          rows.Add(string.Join("|", items.Select(reader.GetItem)));
      return rows.ToArray();
    }

    static readonly string[] TableItems = { "Name", "Checksum", "DelayKeyWrite", "MaxRows", "MinRows", "PackKeys" };

    /// <summary>
    /// Runs a test on an open connection with a throwaway database ddex_rules built by the given
    /// SQL, the values bound as @v0, @v1...
    /// </summary>
    static void Scratch(Action<DataConnection> test, string[] sql, params object[] values)
    {
      DataConnection connection = Opened();
      DbConnection provider = (DbConnection)connection.ConnectionSupport.ProviderObject;
      // Every statement gets every value bound as @v0, @v1 and so on, including the DROP and
      // CREATE statements that name none.
      Action<string> run = text =>
      {
        using (DbCommand command = provider.CreateCommand())
        {
          command.CommandText = text;
          for (int i = 0; i < values.Length; i++)
          {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@v" + i;
            parameter.Value = values[i];
            command.Parameters.Add(parameter);
          }
          command.ExecuteNonQuery();
        }
      };
      // Dropping first clears a database left by an earlier run that stopped before its finally,
      // so CREATE cannot fail on it.
      run("DROP DATABASE IF EXISTS ddex_rules");
      run("CREATE DATABASE ddex_rules");
      try
      {
        foreach (string text in sql)
          run(text);
        test(connection);
      }
      finally
      {
        // Runs even when the SQL or the test throws, so a failing test still removes ddex_rules.
        run("DROP DATABASE ddex_rules");
      }
    }

    #endregion

    #region Jobs

    [Fact]
    public void OpenOpensAConnectionNamingADatabaseAndRefusesOneWithout()
    {
      Assert.Equal(ConnectionState.Open, ((DbConnection)Opened().ConnectionSupport.ProviderObject).State);
      // Assert.Throws matches the exact type, so the refusal must be a plain Exception, not a
      // subclass.
      Exception refusal = Assert.Throws<Exception>(() => Connect(Db.ConnectionStringWithout("Database")).Open(false));
      Assert.Equal("Cannot connect without database parameter selected.", refusal.Message);
    }

    [Theory]
    [InlineData(typeof(DataViewSupport), typeof(MySqlDataViewSupport))]
    [InlineData(typeof(DataObjectSupport), typeof(MySqlDataObjectSupport))]
    [InlineData(typeof(DataObjectIdentifierResolver), typeof(MySqlDataObjectIdentifierResolver))]
    [InlineData(typeof(DataSourceInformation), typeof(MySqlDataSourceInformation))]
    [InlineData(typeof(DataSourceVersionComparer), typeof(MySqlDataSourceVersionComparer))]
    public void ServiceIsMadeOnce(Type service, Type made)
    {
      // An unopened connection is enough: each of these services is made on the first request and
      // the same object is returned on the second.
      DataConnection connection = Connect(Db.ConnectionString);
      object first = connection.GetService(service);
      Assert.IsType(made, first);
      Assert.Same(first, connection.GetService(service));
    }

    [Fact]
    public void OtherServicesGoToTheBaseAndTheCreatorsGiveFreshObjects()
    {
      DataConnection connection = Connect(Db.ConnectionString);
      object converter = connection.GetService(typeof(DataObjectIdentifierConverter));
      Assert.IsType<MySqlDataObjectIdentifierConverter>(converter);
      // The converter is made afresh per request, and a type the provider does not serve gives
      // null.
      Assert.NotSame(converter, connection.GetService(typeof(DataObjectIdentifierConverter)));
      Assert.Null(connection.GetService(typeof(string)));
      // GetService answers DataSourceInformation from its field, so the creator is reached only as the protected member.
      MethodInfo create = typeof(AdoDotNetConnectionSupport).GetMethod("CreateDataSourceInformation", BindingFlags.NonPublic | BindingFlags.Instance);
      object information = create.Invoke(connection.ConnectionSupport, null);
      Assert.IsType<MySqlDataSourceInformation>(information);
      Assert.NotSame(information, create.Invoke(connection.ConnectionSupport, null));
      // Nor is a freshly created one the object GetService keeps.
      Assert.NotSame(information, connection.GetService(typeof(DataSourceInformation)));
    }

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void EnumeratesTablesAndRoutines(string part)
    {
      DataConnection connection = Opened();
      // The rows show dept with Checksum and PackKeys on and MaxRows 100, and emp with every
      // option off.
      Assert.Equal(new[] { "dept|True|False|100|0|True", "emp|False|False|0|0|False" }, Rows(Enumerate(connection, part, "Table", null, null), TableItems));
      // A procedure and a function both named same are told apart by the :proc and :func suffixes;
      // routines with unique names keep them.
      Assert.Equal(new[] { "echo", "list_emp", "same:proc" }, Rows(Enumerate(connection, part, "StoredProcedure", "sample", null), "Name"));
      Assert.Equal(new[] { "add_nums", "same:func" }, Rows(Enumerate(connection, part, "StoredFunction", "sample", null), "Name"));
    }

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void EnumeratesArgumentsForeignKeysViewColumnsAndTableParts(string part)
    {
      DataConnection connection = Opened();
      // Parameters are asked for by the suffixed routine name; the function's return value is
      // listed as (Result) with direction ReturnValue.
      Assert.Equal(new[] { "same:func|(Result)|ReturnValue" },
        Rows(Enumerate(connection, part, "StoredProcedureParameter", "sample", "same:func", null), "Routine", "Name", "Direction"));
      Assert.Equal(new[] { "sample|emp|fk_emp_dept|dept_id" },
        Rows(Enumerate(connection, part, "ForeignKeyColumn", null, null, null), "Database", "Table", "Constraint", "Name"));
      Assert.Equal(new[] { "name", "dept" }, Rows(Enumerate(connection, part, "ViewColumn", "sample", "emp_dept"), "Name"));
      // Without a view name the enumerator returns no reader at all.
      Assert.Null(Enumerate(connection, part, "ViewColumn", "sample", null));
      // Ordinal counts columns from 1 in table order.
      Assert.Equal(new[] { "sample|emp|id|1", "sample|emp|name|2", "sample|emp|dept_id|3" },
        Rows(Enumerate(connection, part, "Column", "sample", "emp", null), "Database", "Table", "Name", "Ordinal"));
      // The foreign key's index is listed beside PRIMARY.
      Assert.Equal(new[] { "fk_emp_dept", "PRIMARY" }, Rows(Enumerate(connection, part, "Index", "sample", "emp", null), "Name"));
      Assert.Equal(new[] { "PRIMARY|id|1" }, Rows(Enumerate(connection, part, "IndexColumn", "sample", "emp", "PRIMARY", null), "Index", "Name", "Ordinal"));
      Assert.Equal(new[] { "fk_emp_dept|dept" }, Rows(Enumerate(connection, part, "ForeignKey", "sample", "emp", null), "Name", "ReferencedTable"));
    }

    /// <summary>
    /// Trace of the rows: Table splits into two parts and Column into four, leading ones null when
    /// absent; backticks quote a part holding a dot, a doubled backtick stands for one, and a
    /// double-quoted part with a doubled quote reads as x"y but is written back in backticks.
    /// </summary>
    [Theory]
    [InlineData("Table", "sample.dept", "sample.dept", "sample", "dept")]
    [InlineData("Column", "emp.name", "emp.name", null, null, "emp", "name")]
    [InlineData("Table", "`a.b`", "`a.b`", null, "a.b")]
    [InlineData("Table", "s.`a``b`", "s.`a``b`", "s", "a`b")]
    [InlineData("View", "\"x\"\"y\".v", "`x\"y`.v", "x\"y", "v")]
    public void ConvertsIdentifiers(string type, string identifier, string asString, params string[] parts)
    {
      // An empty connection string is enough: the converter needs neither settings nor an open
      // connection.
      DataObjectIdentifierConverter converter = (DataObjectIdentifierConverter)Connect("").GetService(typeof(DataObjectIdentifierConverter));
      object[] converted = converter.ConvertToIdentifier(type, identifier);
      Assert.Equal(parts, converted);
      Assert.Equal(asString, converter.ConvertToString(type, converted));
    }

    [Fact]
    public void DataSourceInformationDescribesTheOpenSource()
    {
      DataConnection connection = Opened();
      DataSourceInformation information = (DataSourceInformation)connection.GetService(typeof(DataSourceInformation));
      // The version reported is the server's own ServerVersion string, and identifiers are quoted
      // with backticks.
      Assert.Equal(((DbConnection)connection.ConnectionSupport.ProviderObject).ServerVersion, information["DataSourceVersion"]);
      Assert.Equal("`", information["IdentifierOpenQuote"]);
      Assert.Equal("`", information["IdentifierCloseQuote"]);
      Assert.Equal(true, information["CatalogSupported"]);
      Assert.Equal(false, information["SchemaSupported"]);
    }

    /// <summary>
    /// Trace: 5.7.31 is below 10.11.19; 5.5.5-10.11.19-MariaDB equals 10.11.19, the 5.5.5- prefix
    /// being passed over; 8.0.1 is above 5.7.44-log, the suffix not counting; null is below any
    /// version and equal to null. Only the sign is asserted.
    /// </summary>
    [Theory]
    [InlineData("5.7.31", "10.11.19", -1)]
    [InlineData("5.5.5-10.11.19-MariaDB", "10.11.19", 0)]
    [InlineData("8.0.1", "5.7.44-log", 1)]
    [InlineData(null, null, 0)]
    [InlineData(null, "5.0.0", -1)]
    [InlineData("5.0.0", null, 1)]
    public void ComparesVersions(string a, string b, int sign)
    {
      DataSourceVersionComparer comparer = (DataSourceVersionComparer)Connect("").GetService(typeof(DataSourceVersionComparer));
      Assert.Equal(sign, Math.Sign(comparer.Compare(a, b)));
    }

    #endregion

    #region Rules

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void TableOptionsMissingEmptyOrNotNumericCountAsZero(string part)
    {
      // The server keeps unknown options as written, "checksum=1 `note`='max_rows=abc' `gap`='x pack_keys= y'":
      // MinRows and DelayKeyWrite missing, MaxRows not numeric, PackKeys empty.
      Scratch(connection => Assert.Equal(new[] { "t|True|False|0|0|False" }, Rows(Enumerate(connection, part, "Table", "ddex_rules", null), TableItems)),
        new[] { "SET SESSION sql_mode = 'IGNORE_BAD_TABLE_OPTIONS'", "CREATE TABLE ddex_rules.t (i INT) CHECKSUM=1 `note`=@v0 `gap`=@v1" },
        "max_rows=abc", "x pack_keys= y");
    }

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void RoutinesSharingANameInAnyCaseGetSuffixes(string part)
    {
      // Clash and CLASH differ only in case, yet both get suffixes, each keeping its own case;
      // alone stays as written.
      Scratch(connection =>
        {
          Assert.Equal(new[] { "alone", "Clash:proc" }, Rows(Enumerate(connection, part, "StoredProcedure", "ddex_rules", null), "Name"));
          Assert.Equal(new[] { "CLASH:func" }, Rows(Enumerate(connection, part, "StoredFunction", "ddex_rules", null), "Name"));
        },
        new[] { "CREATE PROCEDURE ddex_rules.Clash() SELECT 1", "CREATE FUNCTION ddex_rules.CLASH() RETURNS INT RETURN 1",
          "CREATE PROCEDURE ddex_rules.alone() SELECT 1" });
    }

    [Theory]
    [InlineData("A")]
    [InlineData("B")]
    public void AFailedOpenReleasesTheProviderObject(string part)
    {
      // Without a Database, the open inside the enumeration is refused with the same message a
      // direct Open gives. Afterwards the provider object's lock is taken and released on another
      // thread, and Wait(5000) turns a lock still held into a failed assertion rather than a hung
      // run.
      DataConnection connection = Connect(Db.ConnectionStringWithout("Database"));
      Exception refusal = Assert.Throws<Exception>(() => Enumerate(connection, part, "Table", null, null));
      Assert.Equal("Cannot connect without database parameter selected.", refusal.Message);
      // Another request for the provider object does not wait on the failed one.
      Assert.True(Task.Run(() => { connection.GetLockedProviderObject(); connection.UnlockProviderObject(); }).Wait(5000));
    }

    /// <summary>
    /// a.b.c has one part too many for Table, and its message is not checked; Trigger is a type the
    /// converter refuses; an unclosed backtick leaves no finish quote.
    /// </summary>
    [Theory]
    [InlineData("Table", "a.b.c", typeof(FormatException), null)]
    [InlineData("Trigger", "t", typeof(NotSupportedException), "Type Trigger is not supported.")]
    [InlineData("Table", "s.`t", typeof(FormatException), "Finish quote not found.")]
    public void RefusesIdentifiersItCannotSplit(string type, string identifier, Type error, string message)
    {
      DataObjectIdentifierConverter converter = (DataObjectIdentifierConverter)Connect("").GetService(typeof(DataObjectIdentifierConverter));
      Exception thrown = Assert.Throws(error, () => converter.ConvertToIdentifier(type, identifier));
      if (message != null)
        Assert.Equal(message, thrown.Message);
    }

    #endregion
  }
}
