using System.Collections;

namespace Devart.Common
{
	/// <summary>
	/// The token tables every SQL dialect starts from: the special symbols and the standard SQL
	/// keywords. A dialect copies them into its own tables and adds its own entries, so no key here
	/// may repeat one the dialect adds, and the codes stay below MySQL's symbols (10002..10009) and
	/// apart from its keywords (1..285 and 3001..3006).
	/// </summary>
	internal static class CommonKeywordTables
	{
		/// <summary>
		/// Quotes, the block comment and punctuation, mapped to their token codes.
		/// </summary>
		public static readonly Hashtable a = Utils.CreateHashtable(true);

		/// <summary>
		/// The standard SQL keywords, mapped to their token codes.
		/// </summary>
		public static readonly Hashtable zk = Utils.CreateHashtable(true);

		static CommonKeywordTables()
		{
			a.Add("'", 9993);
			a.Add("\"", 9994);
			a.Add("/*", 9995);
			a.Add("*/", 9996);
			a.Add("(", 9997);
			a.Add(")", 9998);
			a.Add(",", 9999);
			a.Add(";", 10000);
			a.Add(".", 10001);
			zk.Add("ALL", 1001);
			zk.Add("ALTER", 1002);
			zk.Add("AND", 1003);
			zk.Add("AS", 1004);
			zk.Add("BY", 1005);
			zk.Add("CREATE", 1006);
			zk.Add("CROSS", 1007);
			zk.Add("DELETE", 1008);
			zk.Add("DISTINCT", 1009);
			zk.Add("DROP", 1010);
			zk.Add("FROM", 1011);
			zk.Add("GROUP", 1012);
			zk.Add("HAVING", 1013);
			zk.Add("INNER", 1014);
			zk.Add("INSERT", 1015);
			zk.Add("INTO", 1016);
			zk.Add("JOIN", 1017);
			zk.Add("LEFT", 1018);
			zk.Add("NULL", 1019);
			zk.Add("ON", 1020);
			zk.Add("OR", 1021);
			zk.Add("ORDER", 1022);
			zk.Add("OUTER", 1023);
			zk.Add("RIGHT", 1024);
			zk.Add("SELECT", 1025);
			zk.Add("UNION", 1026);
			zk.Add("UNIQUE", 1027);
			zk.Add("UPDATE", 1028);
			zk.Add("USING", 1029);
			zk.Add("WHERE", 1030);
			zk.Add("WITH", 1031);
		}
	}
}
