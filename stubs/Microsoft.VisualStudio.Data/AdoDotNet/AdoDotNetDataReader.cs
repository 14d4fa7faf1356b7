// Stand-in for Visual Studio's DDEX AdoDotNetDataReader and AdoDotNetDataTableReader: a
// DataReader over an ADO.NET data reader or a DataTable.
using System.Data;

namespace Microsoft.VisualStudio.Data.AdoDotNet
{
  public class AdoDotNetDataReader : DataReader
  {
    private readonly IDataReader reader;

    public AdoDotNetDataReader(IDataReader reader)
    {
      this.reader = reader;
    }

    public override bool Read()
    {
      return reader.Read();
    }

    public override int ItemCount
    {
      get { return reader.FieldCount; }
    }

    public override string GetItemName(int index)
    {
      return reader.GetName(index);
    }

    public override object GetItem(int index)
    {
      return reader.GetValue(index);
    }

    public override object GetItem(string itemName)
    {
      return reader[itemName];
    }

    public override void Close()
    {
      reader.Close();
    }
  }

  public class AdoDotNetDataTableReader : AdoDotNetDataReader
  {
    public AdoDotNetDataTableReader(DataTable table)
      : base(table.CreateDataReader())
    {
    }
  }
}
