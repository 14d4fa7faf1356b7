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
		public static readonly Hashtable SpecialTokens = Utils.CreateHashtable(true);

		/// <summary>
		/// The standard SQL keywords, mapped to their token codes.
		/// </summary>
		public static readonly Hashtable KeywordTokens = Utils.CreateHashtable(true);

		static CommonKeywordTables()
		{
			SpecialTokens.Add("'", 9993);
			SpecialTokens.Add("\"", 9994);
			SpecialTokens.Add("/*", 9995);
			SpecialTokens.Add("*/", 9996);
			SpecialTokens.Add("(", 9997);
			SpecialTokens.Add(")", 9998);
			SpecialTokens.Add(",", 9999);
			SpecialTokens.Add(";", 10000);
			SpecialTokens.Add(".", 10001);
			KeywordTokens.Add("ALL", 1001);
			KeywordTokens.Add("ALTER", 1002);
			KeywordTokens.Add("AND", 1003);
			KeywordTokens.Add("AS", 1004);
			KeywordTokens.Add("BY", 1005);
			KeywordTokens.Add("CREATE", 1006);
			KeywordTokens.Add("CROSS", 1007);
			KeywordTokens.Add("DELETE", 1008);
			KeywordTokens.Add("DISTINCT", 1009);
			KeywordTokens.Add("DROP", 1010);
			KeywordTokens.Add("FROM", 1011);
			KeywordTokens.Add("GROUP", 1012);
			KeywordTokens.Add("HAVING", 1013);
			KeywordTokens.Add("INNER", 1014);
			KeywordTokens.Add("INSERT", 1015);
			KeywordTokens.Add("INTO", 1016);
			KeywordTokens.Add("JOIN", 1017);
			KeywordTokens.Add("LEFT", 1018);
			KeywordTokens.Add("NULL", 1019);
			KeywordTokens.Add("ON", 1020);
			KeywordTokens.Add("OR", 1021);
			KeywordTokens.Add("ORDER", 1022);
			KeywordTokens.Add("OUTER", 1023);
			KeywordTokens.Add("RIGHT", 1024);
			KeywordTokens.Add("SELECT", 1025);
			KeywordTokens.Add("UNION", 1026);
			KeywordTokens.Add("UNIQUE", 1027);
			KeywordTokens.Add("UPDATE", 1028);
			KeywordTokens.Add("USING", 1029);
			KeywordTokens.Add("WHERE", 1030);
			KeywordTokens.Add("WITH", 1031);
		}
	}
}
