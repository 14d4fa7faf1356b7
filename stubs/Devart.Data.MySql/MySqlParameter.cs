// Stands in for the MySQL provider's MySqlParameter; the wire work is MySqlConnector's.
using System.Data;
using System.Data.Common;

namespace Devart.Data.MySql
{
  public class MySqlParameter : DbParameter
  {
    /// <summary>The server type.</summary>
    public MySqlType MySqlType { get; set; } = MySqlType.VarChar;

    /// <summary>
    /// Here MySqlType and DbType are independent; in the provider, setting one also sets the other.
    /// </summary>
    public override DbType DbType { get; set; } = DbType.String;

    public override void ResetDbType()
    {
      DbType = DbType.String;
    }

    public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    public override bool IsNullable { get; set; }
    public override string ParameterName { get; set; } = "";
    public override int Size { get; set; }
    public override byte Precision { get; set; }
    public override byte Scale { get; set; }
    public override string SourceColumn { get; set; } = "";
    public override bool SourceColumnNullMapping { get; set; }
    public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
    public override object Value { get; set; }
  }
}
