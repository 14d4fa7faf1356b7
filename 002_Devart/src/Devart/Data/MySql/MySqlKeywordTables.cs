/*
 * Builds three static lookup tables for MySQL SQL text, plus integer constants that name some of
 * their codes. SpecialTokens maps symbol strings to integer codes, KeywordTokens maps keyword
 * strings to integer codes, and ReservedWords lists words held as reserved. The static constructor
 * fills all three once, before the static fields are first used. For each hashtable it copies
 * every entry of the matching CommonKeywordTables table into a new table, then adds the MySQL
 * entries on top, which leaves the common tables unchanged. The named constants repeat the codes
 * of selected keywords, so a lookup result can be compared with LimitToken instead of a bare 121;
 * ReservedWords is filled on its own and is not derived from KeywordTokens.
 */
using Devart.Common;
using System.Collections;

namespace Devart.Data.MySql
{
	/// <summary>
	/// Holds only static state: the three tables and the constants. Every reader in the process
	/// shares the same three table instances.
	/// </summary>
	internal class MySqlKeywordTables
	{
		/// <summary>
		/// Maps a symbol string to a boxed int code. Once the constructor has run it holds every
		/// common special token plus four MySQL entries. Values come back typed as object and need
		/// an (int) cast before they can be compared with a number. The field is public and not
		/// readonly, so an Add or a reassignment made anywhere else is seen by every reader.
		/// </summary>
		public static Hashtable SpecialTokens;

		/// <summary>
		/// Maps a keyword string to a boxed int code and is built the same way as SpecialTokens.
		/// For example, KeywordTokens["LIMIT"] yields a boxed 121, which equals LimitToken after an
		/// (int) cast. A word that is not a key makes the Hashtable indexer return null rather than
		/// throw, so a caller must test for null before it casts.
		/// </summary>
		public static Hashtable KeywordTokens;

		/// <summary>
		/// A plain list of upper-case words. ArrayList.Contains compares with String.Equals, which
		/// is ordinal and case-sensitive, so "select" is not found unless the caller upper-cases it
		/// first; the lookup also scans the list linearly. Several words here (ALL, FROM, SELECT)
		/// are not added to KeywordTokens in this constructor, and KeywordTokens gets words that
		/// are not here, so neither list can stand in for the other.
		/// </summary>
		public static ArrayList ReservedWords;

        /// <summary>
        /// Larger than every code this constructor adds to SpecialTokens (the highest is 10009) and
        /// every keyword code it adds (the highest is 3006). Like all the constants below, this is
        /// a compile-time const: each use is inlined where it is compiled, and reading it does not
        /// run the static constructor, so the tables may not be built yet at that point.
        /// </summary>
        public const int MarkerBase = 10010;

        /// <summary>
        /// BeginToken through TriggerToken lie in a 3000 range, apart from the 1 to 285 codes of
        /// the other keywords added here. Among the entries this constructor adds, a code above
        /// 3000 from KeywordTokens therefore marks one of these five words.
        /// </summary>
        public const int BeginToken = 3001;

        public const int DeclareToken = 3002;

        public const int ProcedureToken = 3003;

        public const int FunctionToken = 3005;

        public const int TriggerToken = 3006;

        /// <summary>
        /// Each constant from here on equals the code stored for one keyword below, for example
        /// CascadeToken 19 for "CASCADE". The Add for each of these words passes the constant
        /// rather than a literal, so a changed value flows into the table on its own. A new value
        /// must not equal a literal code used for another word, or a comparison with the constant
        /// would match that word as well.
        /// </summary>
        public const int CascadeToken = 19;

        public const int ConstraintToken = 32;

        public const int DistinctRowToken = 58;

        public const int ForToken = 82;

        public const int ForeignToken = 84;

        public const int InnodbToken = 99;

        public const int HighPriorityToken = 89;

        public const int KeyToken = 114;

        public const int LimitToken = 121;

        public const int LockToken = 127;

        public const int ReferencesToken = 178;

        public const int RestrictToken = 186;

        public const int SetToken = 198;

        public const int SqlBigResultToken = 210;

        public const int SqlCalcFoundRowsToken = 213;

        public const int SqlSmallResultToken = 215;

        public const int StraightJoinToken = 218;

        public const int UseToken = 238;

        public const int WarningsToken = 248;

        public const int RevokeToken = 189;

        /// <summary>
        /// Holds 153, the code of "NO". "NOT" is a separate key with 155, so a comparison with
        /// NoToken never matches NOT.
        /// </summary>
        public const int NoToken = 153;

        public const int ThenToken = 224;

        public const int OffsetToken = 157;

        public const int CallToken = 18;

        /// <summary>
        /// SqlBufferResultToken, SqlCacheToken and SqlNoCacheToken name keys of KeywordTokens that
        /// are absent from ReservedWords, so a check against ReservedWords alone does not flag
        /// these words.
        /// </summary>
        public const int SqlBufferResultToken = 211;

        public const int SqlCacheToken = 212;

        public const int SqlNoCacheToken = 214;

        public const int TableToken = 220;

		/// <summary>
		/// The CLR runs this constructor once, even under concurrent first use. Common entries go
		/// in first, then the MySQL entries. Hashtable.Add throws ArgumentException when the key is
		/// already present, so any MySQL key that the common table also holds fails here instead of
		/// replacing the common entry. Any exception here surfaces as TypeInitializationException,
		/// and the type then stays unusable for the rest of the process.
		/// </summary>
		static MySqlKeywordTables()
		{
			// Created first but filled only at the end, after both hashtables; nothing in between
			// reads it.
			MySqlKeywordTables.ReservedWords = new ArrayList();
			// The new table comes from Utils.CreateHashtable with true. That call, not this class,
			// decides how keys are compared, and so whether a lower-case lookup such as "select"
			// finds an upper-case key.
			MySqlKeywordTables.SpecialTokens = Utils.CreateHashtable(true);
			// The source is walked with a raw IEnumerator. Key and Value are copied as references,
			// so both tables hold the same boxed values, but later Adds to this table never touch
			// CommonKeywordTables.SpecialTokens. If the new table compared keys more loosely than
			// the source, for example ignoring case where the source does not, two source keys
			// could collide and Add would throw.
			IEnumerator enumerator = CommonKeywordTables.SpecialTokens.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// The cast needs the source enumerator to yield DictionaryEntry items, as
				// non-generic dictionaries such as Hashtable do. Any other item type throws
				// InvalidCastException here.
				DictionaryEntry current = (DictionaryEntry)enumerator.Current;
				MySqlKeywordTables.SpecialTokens.Add(current.Key, current.Value);
			}
			// The same copy as for SpecialTokens, taken from CommonKeywordTables.KeywordTokens. A
			// key that is present both there and in the MySQL list below makes whichever Add runs
			// second throw.
			MySqlKeywordTables.KeywordTokens = Utils.CreateHashtable(true);
			IEnumerator keywordEnumerator = CommonKeywordTables.KeywordTokens.GetEnumerator();
			while (keywordEnumerator.MoveNext())
			{
				DictionaryEntry dictionaryEntry = (DictionaryEntry)keywordEnumerator.Current;
				MySqlKeywordTables.KeywordTokens.Add(dictionaryEntry.Key, dictionaryEntry.Value);
			}
            MySqlKeywordTables.SpecialTokens.Add("`", 10002);
            MySqlKeywordTables.SpecialTokens.Add("--", 10005);
            MySqlKeywordTables.SpecialTokens.Add("#", 10005);
            MySqlKeywordTables.SpecialTokens.Add("/*!", 10009);
            // BEGIN, DECLARE, PROCEDURE, FUNCTION and TRIGGER take the 3000-range constants.
            // DECLARE, PROCEDURE, FUNCTION and TRIGGER also appear in ReservedWords; BEGIN does
            // not.
            MySqlKeywordTables.KeywordTokens.Add("BEGIN", BeginToken);
            MySqlKeywordTables.KeywordTokens.Add("DECLARE", DeclareToken);
            MySqlKeywordTables.KeywordTokens.Add("PROCEDURE", ProcedureToken);
            MySqlKeywordTables.KeywordTokens.Add("FUNCTION", FunctionToken);
            MySqlKeywordTables.KeywordTokens.Add("TRIGGER", TriggerToken);
            // From here the codes are literals that count up from 1. A named constant replaces the
            // literal where the class defines one for that word.
            MySqlKeywordTables.KeywordTokens.Add("ACCESSIBLE", 1);
            MySqlKeywordTables.KeywordTokens.Add("ACTION", RevokeToken);
            MySqlKeywordTables.KeywordTokens.Add("ADD", 2);
            MySqlKeywordTables.KeywordTokens.Add("ANALYZE", 3);
            MySqlKeywordTables.KeywordTokens.Add("ASC", 4);
            MySqlKeywordTables.KeywordTokens.Add("ASENSITIVE", 5);
            // Codes follow the line order, not strict alphabetical order: AVG_ROW_LENGTH gets 6
            // and AUTO_INCREMENT gets 7. A Hashtable only pairs a word with its number, so the
            // order of the Adds has no effect on lookups.
            MySqlKeywordTables.KeywordTokens.Add("AVG_ROW_LENGTH", 6);
            MySqlKeywordTables.KeywordTokens.Add("AUTO_INCREMENT", 7);
            MySqlKeywordTables.KeywordTokens.Add("BDB", 8);
            MySqlKeywordTables.KeywordTokens.Add("BEFORE", 9);
            MySqlKeywordTables.KeywordTokens.Add("BERKELEYDB", 10);
            MySqlKeywordTables.KeywordTokens.Add("BETWEEN", 11);
            MySqlKeywordTables.KeywordTokens.Add("BIGINT", 12);
            MySqlKeywordTables.KeywordTokens.Add("BINARY", 13);
            MySqlKeywordTables.KeywordTokens.Add("BIT", 14);
            MySqlKeywordTables.KeywordTokens.Add("BLOB", 15);
            MySqlKeywordTables.KeywordTokens.Add("BOTH", 16);
            MySqlKeywordTables.KeywordTokens.Add("BTREE", 17);
            // CallToken and CascadeToken hold 18 and 19, the values the running count reaches
            // after BTREE 17. The named constants therefore fit into the sequence without a gap.
            MySqlKeywordTables.KeywordTokens.Add("CALL", CallToken);
            MySqlKeywordTables.KeywordTokens.Add("CASCADE", CascadeToken);
            MySqlKeywordTables.KeywordTokens.Add("CASE", 20);
            MySqlKeywordTables.KeywordTokens.Add("CHANGE", 21);
            MySqlKeywordTables.KeywordTokens.Add("CHAR", 22);
            MySqlKeywordTables.KeywordTokens.Add("CHARACTER", 23);
            MySqlKeywordTables.KeywordTokens.Add("CHECK", 24);
            MySqlKeywordTables.KeywordTokens.Add("CHECKSUM", 25);
            MySqlKeywordTables.KeywordTokens.Add("COLLATE", 26);
            MySqlKeywordTables.KeywordTokens.Add("COLUMN", 27);
            MySqlKeywordTables.KeywordTokens.Add("COLUMNS", 28);
            MySqlKeywordTables.KeywordTokens.Add("COMMENT", 29);
            MySqlKeywordTables.KeywordTokens.Add("COMPRESSED", 30);
            MySqlKeywordTables.KeywordTokens.Add("CONDITION", 31);
            MySqlKeywordTables.KeywordTokens.Add("CONSTRAINT", ConstraintToken);
            MySqlKeywordTables.KeywordTokens.Add("CONTINUE", 33);
            MySqlKeywordTables.KeywordTokens.Add("CONVERT", 34);
            MySqlKeywordTables.KeywordTokens.Add("CURRENT_DATE", 35);
            MySqlKeywordTables.KeywordTokens.Add("CURRENT_TIME", 36);
            MySqlKeywordTables.KeywordTokens.Add("CURRENT_TIMESTAMP", 37);
            MySqlKeywordTables.KeywordTokens.Add("CURRENT_USER", 38);
            MySqlKeywordTables.KeywordTokens.Add("CURSOR", 39);
            MySqlKeywordTables.KeywordTokens.Add("DATA", 40);
            MySqlKeywordTables.KeywordTokens.Add("DATABASE", 41);
            MySqlKeywordTables.KeywordTokens.Add("DATABASES", 42);
            MySqlKeywordTables.KeywordTokens.Add("DATE", 43);
            MySqlKeywordTables.KeywordTokens.Add("DATETIME", 44);
            MySqlKeywordTables.KeywordTokens.Add("DAY_HOUR", 45);
            MySqlKeywordTables.KeywordTokens.Add("DAY_MICROSECOND", 46);
            MySqlKeywordTables.KeywordTokens.Add("DAY_MINUTE", 47);
            MySqlKeywordTables.KeywordTokens.Add("DAY_SECOND", 48);
            MySqlKeywordTables.KeywordTokens.Add("DEC", 49);
            MySqlKeywordTables.KeywordTokens.Add("DECIMAL", 50);
            MySqlKeywordTables.KeywordTokens.Add("DEFAULT", 51);
            MySqlKeywordTables.KeywordTokens.Add("DELAY_KEY_WRITE", 52);
            MySqlKeywordTables.KeywordTokens.Add("DELAYED", 53);
            MySqlKeywordTables.KeywordTokens.Add("DESC", 54);
            MySqlKeywordTables.KeywordTokens.Add("DESCRIBE", 55);
            MySqlKeywordTables.KeywordTokens.Add("DETERMINISTIC", 56);
            MySqlKeywordTables.KeywordTokens.Add("DIRECTORY", 57);
            MySqlKeywordTables.KeywordTokens.Add("DISTINCTROW", DistinctRowToken);
            MySqlKeywordTables.KeywordTokens.Add("DIV", 59);
            MySqlKeywordTables.KeywordTokens.Add("DOUBLE", 60);
            MySqlKeywordTables.KeywordTokens.Add("DUAL", 61);
            MySqlKeywordTables.KeywordTokens.Add("DYNAMIC", 62);
            MySqlKeywordTables.KeywordTokens.Add("EACH", 63);
            MySqlKeywordTables.KeywordTokens.Add("ELSE", 64);
            MySqlKeywordTables.KeywordTokens.Add("ELSEIF", 65);
            MySqlKeywordTables.KeywordTokens.Add("ENCLOSED", 66);
            MySqlKeywordTables.KeywordTokens.Add("ENGINE", 67);
            MySqlKeywordTables.KeywordTokens.Add("ENUM", 68);
            MySqlKeywordTables.KeywordTokens.Add("ERRORS", 69);
            MySqlKeywordTables.KeywordTokens.Add("ESCAPED", 70);
            MySqlKeywordTables.KeywordTokens.Add("EXISTS", 71);
            MySqlKeywordTables.KeywordTokens.Add("EXIT", 72);
            MySqlKeywordTables.KeywordTokens.Add("EXPLAIN", 73);
            MySqlKeywordTables.KeywordTokens.Add("FALSE", 74);
            MySqlKeywordTables.KeywordTokens.Add("FETCH", 75);
            MySqlKeywordTables.KeywordTokens.Add("FIELDS", 76);
            MySqlKeywordTables.KeywordTokens.Add("FIRST", 77);
            MySqlKeywordTables.KeywordTokens.Add("FIXED", 78);
            MySqlKeywordTables.KeywordTokens.Add("FLOAT", 79);
            MySqlKeywordTables.KeywordTokens.Add("FLOAT4", 80);
            MySqlKeywordTables.KeywordTokens.Add("FLOAT8", 81);
            MySqlKeywordTables.KeywordTokens.Add("FOR", ForToken);
            MySqlKeywordTables.KeywordTokens.Add("FORCE", 83);
            MySqlKeywordTables.KeywordTokens.Add("FOREIGN", ForeignToken);
            MySqlKeywordTables.KeywordTokens.Add("FULLTEXT", 85);
            MySqlKeywordTables.KeywordTokens.Add("GRANT", 86);
            MySqlKeywordTables.KeywordTokens.Add("HASH", 87);
            MySqlKeywordTables.KeywordTokens.Add("HEAP", 88);
            MySqlKeywordTables.KeywordTokens.Add("HIGH_PRIORITY", HighPriorityToken);
            MySqlKeywordTables.KeywordTokens.Add("HOUR_MICROSECOND", 90);
            MySqlKeywordTables.KeywordTokens.Add("HOUR_MINUTE", 91);
            MySqlKeywordTables.KeywordTokens.Add("HOUR_SECOND", 92);
            MySqlKeywordTables.KeywordTokens.Add("IF", 93);
            MySqlKeywordTables.KeywordTokens.Add("IGNORE", 94);
            MySqlKeywordTables.KeywordTokens.Add("IGNORE_SERVER_IDS", 95);
            // Keys are whole strings, so looking up "IN" matches only this entry and never INDEX,
            // INFILE or INOUT; a caller must pass the complete word.
            MySqlKeywordTables.KeywordTokens.Add("IN", 96);
            MySqlKeywordTables.KeywordTokens.Add("INDEX", 97);
            MySqlKeywordTables.KeywordTokens.Add("INFILE", 98);
            MySqlKeywordTables.KeywordTokens.Add("INNODB", InnodbToken);
            MySqlKeywordTables.KeywordTokens.Add("INOUT", 100);
            MySqlKeywordTables.KeywordTokens.Add("INT", 101);
            MySqlKeywordTables.KeywordTokens.Add("INT1", 102);
            MySqlKeywordTables.KeywordTokens.Add("INT2", 103);
            MySqlKeywordTables.KeywordTokens.Add("INT3", 104);
            MySqlKeywordTables.KeywordTokens.Add("INT4", 105);
            MySqlKeywordTables.KeywordTokens.Add("INT8", 106);
            MySqlKeywordTables.KeywordTokens.Add("INTEGER", 107);
            MySqlKeywordTables.KeywordTokens.Add("INTERVAL", 108);
            MySqlKeywordTables.KeywordTokens.Add("INSENSITIVE", 109);
            MySqlKeywordTables.KeywordTokens.Add("INSERT_METHOD", 110);
            MySqlKeywordTables.KeywordTokens.Add("IS", 111);
            MySqlKeywordTables.KeywordTokens.Add("ISAM", 112);
            MySqlKeywordTables.KeywordTokens.Add("ITERATE", 113);
            MySqlKeywordTables.KeywordTokens.Add("KEY", KeyToken);
            MySqlKeywordTables.KeywordTokens.Add("KEYS", 115);
            MySqlKeywordTables.KeywordTokens.Add("KILL", 116);
            MySqlKeywordTables.KeywordTokens.Add("LAST", 117);
            MySqlKeywordTables.KeywordTokens.Add("LEADING", 118);
            MySqlKeywordTables.KeywordTokens.Add("LEAVE", 119);
            MySqlKeywordTables.KeywordTokens.Add("LIKE", 120);
            MySqlKeywordTables.KeywordTokens.Add("LIMIT", LimitToken);
            MySqlKeywordTables.KeywordTokens.Add("LINEAR", 122);
            MySqlKeywordTables.KeywordTokens.Add("LINES", 123);
            MySqlKeywordTables.KeywordTokens.Add("LOAD", 124);
            MySqlKeywordTables.KeywordTokens.Add("LOCALTIME", 125);
            MySqlKeywordTables.KeywordTokens.Add("LOCALTIMESTAMP", 126);
            MySqlKeywordTables.KeywordTokens.Add("LOCK", LockToken);
            MySqlKeywordTables.KeywordTokens.Add("LONG", 129);
            MySqlKeywordTables.KeywordTokens.Add("LONGBLOB", 130);
            MySqlKeywordTables.KeywordTokens.Add("LONGTEXT", 131);
            MySqlKeywordTables.KeywordTokens.Add("LOOP", 132);
            MySqlKeywordTables.KeywordTokens.Add("LOW_PRIORITY", 133);
            MySqlKeywordTables.KeywordTokens.Add("MASTER_HEARTBEAT_PERIOD", 134);
            MySqlKeywordTables.KeywordTokens.Add("MASTER_SERVER_ID", 135);
            MySqlKeywordTables.KeywordTokens.Add("MASTER_SSL_VERIFY_SERVER_CERT", 136);
            MySqlKeywordTables.KeywordTokens.Add("MATCH", 137);
            MySqlKeywordTables.KeywordTokens.Add("MAX_ROWS", 138);
            MySqlKeywordTables.KeywordTokens.Add("MAXVALUE", 139);
            MySqlKeywordTables.KeywordTokens.Add("MEDIUMBLOB", 140);
            MySqlKeywordTables.KeywordTokens.Add("MEDIUMINT", 141);
            MySqlKeywordTables.KeywordTokens.Add("MEDIUMTEXT", 142);
            MySqlKeywordTables.KeywordTokens.Add("MERGE", 143);
            MySqlKeywordTables.KeywordTokens.Add("MIDDLEINT", 144);
            MySqlKeywordTables.KeywordTokens.Add("MIN_ROWS", 145);
            MySqlKeywordTables.KeywordTokens.Add("MINUTE_MICROSECOND", 146);
            MySqlKeywordTables.KeywordTokens.Add("MINUTE_SECOND", 147);
            MySqlKeywordTables.KeywordTokens.Add("MOD", 148);
            MySqlKeywordTables.KeywordTokens.Add("MODIFIES", 149);
            MySqlKeywordTables.KeywordTokens.Add("MRG_MYISAM", 150);
            MySqlKeywordTables.KeywordTokens.Add("MYISAM", 151);
            MySqlKeywordTables.KeywordTokens.Add("NATURAL", 152);
            MySqlKeywordTables.KeywordTokens.Add("NO", NoToken);
            MySqlKeywordTables.KeywordTokens.Add("NO_WRITE_TO_BINLOG", 154);
            MySqlKeywordTables.KeywordTokens.Add("NOT", 155);
            MySqlKeywordTables.KeywordTokens.Add("NUMERIC", 156);
            MySqlKeywordTables.KeywordTokens.Add("OFFSET", OffsetToken);
            MySqlKeywordTables.KeywordTokens.Add("OPTIMIZE", 158);
            MySqlKeywordTables.KeywordTokens.Add("OPTION", 159);
            MySqlKeywordTables.KeywordTokens.Add("OPTIONALLY", 160);
            MySqlKeywordTables.KeywordTokens.Add("OUT", 161);
            MySqlKeywordTables.KeywordTokens.Add("OUTFILE", 162);
            MySqlKeywordTables.KeywordTokens.Add("PACK_KEYS", 163);
            MySqlKeywordTables.KeywordTokens.Add("PASSWORD", 164);
            MySqlKeywordTables.KeywordTokens.Add("PRECISION", 165);
            MySqlKeywordTables.KeywordTokens.Add("PRIMARY", 166);
            MySqlKeywordTables.KeywordTokens.Add("PRIVILEGES", 167);
            MySqlKeywordTables.KeywordTokens.Add("PURGE", 168);
            MySqlKeywordTables.KeywordTokens.Add("RAID_TYPE", 169);
            MySqlKeywordTables.KeywordTokens.Add("RAID_CHUNKS", 170);
            MySqlKeywordTables.KeywordTokens.Add("RAID_CHUNKSIZE", 171);
            MySqlKeywordTables.KeywordTokens.Add("RAID0", 172);
            MySqlKeywordTables.KeywordTokens.Add("RANGE", 173);
            MySqlKeywordTables.KeywordTokens.Add("READ", 174);
            MySqlKeywordTables.KeywordTokens.Add("READS", 175);
            MySqlKeywordTables.KeywordTokens.Add("READ_WRITE", 176);
            MySqlKeywordTables.KeywordTokens.Add("REAL", 177);
            MySqlKeywordTables.KeywordTokens.Add("REFERENCES", ReferencesToken);
            MySqlKeywordTables.KeywordTokens.Add("REGEXP", 179);
            MySqlKeywordTables.KeywordTokens.Add("RELEASE", 180);
            MySqlKeywordTables.KeywordTokens.Add("RENAME", 181);
            MySqlKeywordTables.KeywordTokens.Add("REPEAT", 182);
            MySqlKeywordTables.KeywordTokens.Add("REPLACE", 183);
            MySqlKeywordTables.KeywordTokens.Add("REQUIRE", 184);
            MySqlKeywordTables.KeywordTokens.Add("RESIGNAL", 185);
            MySqlKeywordTables.KeywordTokens.Add("RESTRICT", RestrictToken);
            MySqlKeywordTables.KeywordTokens.Add("RETURN", 187);
            MySqlKeywordTables.KeywordTokens.Add("RETURNS", 188);
            MySqlKeywordTables.KeywordTokens.Add("REVOKE", RevokeToken);
            MySqlKeywordTables.KeywordTokens.Add("RLIKE", 190);
            MySqlKeywordTables.KeywordTokens.Add("ROW_FORMAT", 191);
            MySqlKeywordTables.KeywordTokens.Add("RTREE", 192);
            MySqlKeywordTables.KeywordTokens.Add("SCHEMA", 193);
            MySqlKeywordTables.KeywordTokens.Add("SCHEMAS", 194);
            MySqlKeywordTables.KeywordTokens.Add("SECOND_MICROSECOND", 195);
            MySqlKeywordTables.KeywordTokens.Add("SENSITIVE", 196);
            MySqlKeywordTables.KeywordTokens.Add("SEPARATOR", 197);
            MySqlKeywordTables.KeywordTokens.Add("SET", SetToken);
            MySqlKeywordTables.KeywordTokens.Add("SHOW", 200);
            MySqlKeywordTables.KeywordTokens.Add("SMALLINT", 201);
            MySqlKeywordTables.KeywordTokens.Add("SOME", 202);
            MySqlKeywordTables.KeywordTokens.Add("SONAME", 203);
            MySqlKeywordTables.KeywordTokens.Add("SPATIAL", 204);
            MySqlKeywordTables.KeywordTokens.Add("SPECIFIC", 205);
            MySqlKeywordTables.KeywordTokens.Add("SQL", 206);
            MySqlKeywordTables.KeywordTokens.Add("SQLEXCEPTION", 207);
            MySqlKeywordTables.KeywordTokens.Add("SQLSTATE", 208);
            MySqlKeywordTables.KeywordTokens.Add("SQLWARNING", 209);
            // The six SQL_ options use named constants whose values, 210 to 215, continue the
            // count from SQLWARNING 209. They are added alphabetically, which is why
            // SqlBufferResultToken (211) and SqlCacheToken (212) fall between SqlBigResultToken
            // (210) and SqlCalcFoundRowsToken (213).
            MySqlKeywordTables.KeywordTokens.Add("SQL_BIG_RESULT", SqlBigResultToken);
            MySqlKeywordTables.KeywordTokens.Add("SQL_BUFFER_RESULT", SqlBufferResultToken);
            MySqlKeywordTables.KeywordTokens.Add("SQL_CACHE", SqlCacheToken);
            MySqlKeywordTables.KeywordTokens.Add("SQL_CALC_FOUND_ROWS", SqlCalcFoundRowsToken);
            MySqlKeywordTables.KeywordTokens.Add("SQL_NO_CACHE", SqlNoCacheToken);
            MySqlKeywordTables.KeywordTokens.Add("SQL_SMALL_RESULT", SqlSmallResultToken);
            MySqlKeywordTables.KeywordTokens.Add("SSL", 216);
            MySqlKeywordTables.KeywordTokens.Add("STARTING", 217);
            MySqlKeywordTables.KeywordTokens.Add("STRAIGHT_JOIN", StraightJoinToken);
            MySqlKeywordTables.KeywordTokens.Add("STRIPED", 219);
            MySqlKeywordTables.KeywordTokens.Add("TABLE", TableToken);
            MySqlKeywordTables.KeywordTokens.Add("TABLES", 221);
            MySqlKeywordTables.KeywordTokens.Add("TERMINATED", 222);
            MySqlKeywordTables.KeywordTokens.Add("TEXT", 223);
            MySqlKeywordTables.KeywordTokens.Add("THEN", ThenToken);
            MySqlKeywordTables.KeywordTokens.Add("TIME", 225);
            MySqlKeywordTables.KeywordTokens.Add("TIMESTAMP", 226);
            MySqlKeywordTables.KeywordTokens.Add("TINYBLOB", 227);
            MySqlKeywordTables.KeywordTokens.Add("TINYINT", 228);
            MySqlKeywordTables.KeywordTokens.Add("TINYTEXT", 229);
            MySqlKeywordTables.KeywordTokens.Add("TO", 230);
            MySqlKeywordTables.KeywordTokens.Add("TRAILING", 231);
            MySqlKeywordTables.KeywordTokens.Add("TRUE", 232);
            MySqlKeywordTables.KeywordTokens.Add("TYPES", 233);
            MySqlKeywordTables.KeywordTokens.Add("UNDO", 234);
            MySqlKeywordTables.KeywordTokens.Add("UNLOCK", 235);
            MySqlKeywordTables.KeywordTokens.Add("UNSIGNED", 236);
            MySqlKeywordTables.KeywordTokens.Add("USAGE", 237);
            MySqlKeywordTables.KeywordTokens.Add("USE", UseToken);
            MySqlKeywordTables.KeywordTokens.Add("USER_RESOURCES", 239);
            MySqlKeywordTables.KeywordTokens.Add("UTC_DATE", 240);
            MySqlKeywordTables.KeywordTokens.Add("UTC_TIME", 241);
            MySqlKeywordTables.KeywordTokens.Add("UTC_TIMESTAMP", 242);
            MySqlKeywordTables.KeywordTokens.Add("VALUES", 243);
            MySqlKeywordTables.KeywordTokens.Add("VARBINARY", 244);
            MySqlKeywordTables.KeywordTokens.Add("VARCHAR", 245);
            MySqlKeywordTables.KeywordTokens.Add("VARCHARACTER", 246);
            MySqlKeywordTables.KeywordTokens.Add("VARYING", 247);
            MySqlKeywordTables.KeywordTokens.Add("WARNINGS", WarningsToken);
            MySqlKeywordTables.KeywordTokens.Add("WHEN", 249);
            MySqlKeywordTables.KeywordTokens.Add("WHILE", 250);
            MySqlKeywordTables.KeywordTokens.Add("WRITE", 251);
            MySqlKeywordTables.KeywordTokens.Add("XOR", 252);
            MySqlKeywordTables.KeywordTokens.Add("YEAR", 253);
            MySqlKeywordTables.KeywordTokens.Add("YEAR_MONTH", 254);
            MySqlKeywordTables.KeywordTokens.Add("ZEROFILL", 255);
            // Words from GENERATED on take codes from 256, after ZEROFILL at 255, and do not
            // follow the alphabetical run above. The highest code added is 285, for ROWS, so a new
            // keyword given 286 or more cannot clash with any literal in this constructor.
            MySqlKeywordTables.KeywordTokens.Add("GENERATED", 256);
            MySqlKeywordTables.KeywordTokens.Add("OPTIMIZER_COSTS", 257);
            MySqlKeywordTables.KeywordTokens.Add("STORED", 258);
            MySqlKeywordTables.KeywordTokens.Add("VIRTUAL", 259);
            MySqlKeywordTables.KeywordTokens.Add("CUME_DIST", 260);
            MySqlKeywordTables.KeywordTokens.Add("DENSE_RANK", 261);
            MySqlKeywordTables.KeywordTokens.Add("EMPTY", 262);
            MySqlKeywordTables.KeywordTokens.Add("EXCEPT", 263);
            MySqlKeywordTables.KeywordTokens.Add("FIRST_VALUE", 264);
            MySqlKeywordTables.KeywordTokens.Add("GROUPING", 265);
            MySqlKeywordTables.KeywordTokens.Add("GROUPS", 266);
            MySqlKeywordTables.KeywordTokens.Add("JSON_TABLE", 267);
            MySqlKeywordTables.KeywordTokens.Add("LAG", 268);
            MySqlKeywordTables.KeywordTokens.Add("LAST_VALUE", 269);
            MySqlKeywordTables.KeywordTokens.Add("LEAD", 270);
            MySqlKeywordTables.KeywordTokens.Add("NTH_VALUE", 271);
            MySqlKeywordTables.KeywordTokens.Add("NTILE", 272);
            MySqlKeywordTables.KeywordTokens.Add("OF", 273);
            MySqlKeywordTables.KeywordTokens.Add("OVER", 274);
            MySqlKeywordTables.KeywordTokens.Add("PERCENT_RANK", 275);
            MySqlKeywordTables.KeywordTokens.Add("PERSIST", 276);
            MySqlKeywordTables.KeywordTokens.Add("PERSIST_ONLY", 277);
            MySqlKeywordTables.KeywordTokens.Add("RANK", 278);
            MySqlKeywordTables.KeywordTokens.Add("RECURSIVE", 279);
            MySqlKeywordTables.KeywordTokens.Add("ROW_NUMBER", 280);
            MySqlKeywordTables.KeywordTokens.Add("SYSTEM", 281);
            MySqlKeywordTables.KeywordTokens.Add("WINDOW", 282);
            MySqlKeywordTables.KeywordTokens.Add("CUBE", 283);
            MySqlKeywordTables.KeywordTokens.Add("ROW", 284);
            MySqlKeywordTables.KeywordTokens.Add("ROWS", 285);
			// ReservedWords is filled last. Each word is upper case, and the words are appended in
			// ascending ordinal string order: NOT comes before NO_WRITE_TO_BINLOG and READS before
			// READ_WRITE, because 'T' and 'S' sort below '_'. Nothing here sorts the list, so a
			// word inserted out of place breaks that order. ArrayList.Add also accepts duplicates,
			// so a word added twice goes unnoticed.
			MySqlKeywordTables.ReservedWords.Add("ACCESSIBLE");
			MySqlKeywordTables.ReservedWords.Add("ADD");
			// ALL, ALTER, AND and AS are reserved but are not added to KeywordTokens in this
			// constructor. They are keys there only if the common table supplied them.
			MySqlKeywordTables.ReservedWords.Add("ALL");
			MySqlKeywordTables.ReservedWords.Add("ALTER");
			MySqlKeywordTables.ReservedWords.Add("ANALYZE");
			MySqlKeywordTables.ReservedWords.Add("AND");
			MySqlKeywordTables.ReservedWords.Add("AS");
			MySqlKeywordTables.ReservedWords.Add("ASC");
			MySqlKeywordTables.ReservedWords.Add("ASENSITIVE");
			MySqlKeywordTables.ReservedWords.Add("BEFORE");
			MySqlKeywordTables.ReservedWords.Add("BETWEEN");
			MySqlKeywordTables.ReservedWords.Add("BIGINT");
			MySqlKeywordTables.ReservedWords.Add("BINARY");
			MySqlKeywordTables.ReservedWords.Add("BLOB");
			MySqlKeywordTables.ReservedWords.Add("BOTH");
			MySqlKeywordTables.ReservedWords.Add("BY");
			MySqlKeywordTables.ReservedWords.Add("CALL");
			MySqlKeywordTables.ReservedWords.Add("CASCADE");
			MySqlKeywordTables.ReservedWords.Add("CASE");
			MySqlKeywordTables.ReservedWords.Add("CHANGE");
			MySqlKeywordTables.ReservedWords.Add("CHAR");
			MySqlKeywordTables.ReservedWords.Add("CHARACTER");
			MySqlKeywordTables.ReservedWords.Add("CHECK");
			MySqlKeywordTables.ReservedWords.Add("COLLATE");
			MySqlKeywordTables.ReservedWords.Add("COLUMN");
			MySqlKeywordTables.ReservedWords.Add("CONDITION");
			MySqlKeywordTables.ReservedWords.Add("CONSTRAINT");
			MySqlKeywordTables.ReservedWords.Add("CONTINUE");
			MySqlKeywordTables.ReservedWords.Add("CONVERT");
			MySqlKeywordTables.ReservedWords.Add("CREATE");
			MySqlKeywordTables.ReservedWords.Add("CROSS");
			MySqlKeywordTables.ReservedWords.Add("CUBE");
			MySqlKeywordTables.ReservedWords.Add("CUME_DIST");
			MySqlKeywordTables.ReservedWords.Add("CURRENT_DATE");
			MySqlKeywordTables.ReservedWords.Add("CURRENT_TIME");
			MySqlKeywordTables.ReservedWords.Add("CURRENT_TIMESTAMP");
			MySqlKeywordTables.ReservedWords.Add("CURRENT_USER");
			MySqlKeywordTables.ReservedWords.Add("CURSOR");
			MySqlKeywordTables.ReservedWords.Add("DATABASE");
			MySqlKeywordTables.ReservedWords.Add("DATABASES");
			MySqlKeywordTables.ReservedWords.Add("DAY_HOUR");
			MySqlKeywordTables.ReservedWords.Add("DAY_MICROSECOND");
			MySqlKeywordTables.ReservedWords.Add("DAY_MINUTE");
			MySqlKeywordTables.ReservedWords.Add("DAY_SECOND");
			MySqlKeywordTables.ReservedWords.Add("DEC");
			MySqlKeywordTables.ReservedWords.Add("DECIMAL");
			MySqlKeywordTables.ReservedWords.Add("DECLARE");
			MySqlKeywordTables.ReservedWords.Add("DEFAULT");
			MySqlKeywordTables.ReservedWords.Add("DELAYED");
			MySqlKeywordTables.ReservedWords.Add("DELETE");
			MySqlKeywordTables.ReservedWords.Add("DENSE_RANK");
			MySqlKeywordTables.ReservedWords.Add("DESC");
			MySqlKeywordTables.ReservedWords.Add("DESCRIBE");
			MySqlKeywordTables.ReservedWords.Add("DETERMINISTIC");
			MySqlKeywordTables.ReservedWords.Add("DISTINCT");
			MySqlKeywordTables.ReservedWords.Add("DISTINCTROW");
			MySqlKeywordTables.ReservedWords.Add("DIV");
			MySqlKeywordTables.ReservedWords.Add("DOUBLE");
			MySqlKeywordTables.ReservedWords.Add("DROP");
			MySqlKeywordTables.ReservedWords.Add("DUAL");
			MySqlKeywordTables.ReservedWords.Add("EACH");
			MySqlKeywordTables.ReservedWords.Add("ELSE");
			MySqlKeywordTables.ReservedWords.Add("ELSEIF");
			MySqlKeywordTables.ReservedWords.Add("EMPTY");
			MySqlKeywordTables.ReservedWords.Add("ENCLOSED");
			MySqlKeywordTables.ReservedWords.Add("ESCAPED");
			MySqlKeywordTables.ReservedWords.Add("EXCEPT");
			MySqlKeywordTables.ReservedWords.Add("EXISTS");
			MySqlKeywordTables.ReservedWords.Add("EXIT");
			MySqlKeywordTables.ReservedWords.Add("EXPLAIN");
			MySqlKeywordTables.ReservedWords.Add("FALSE");
			MySqlKeywordTables.ReservedWords.Add("FETCH");
			MySqlKeywordTables.ReservedWords.Add("FIRST_VALUE");
			MySqlKeywordTables.ReservedWords.Add("FLOAT");
			MySqlKeywordTables.ReservedWords.Add("FLOAT4");
			MySqlKeywordTables.ReservedWords.Add("FLOAT8");
			MySqlKeywordTables.ReservedWords.Add("FOR");
			MySqlKeywordTables.ReservedWords.Add("FORCE");
			MySqlKeywordTables.ReservedWords.Add("FOREIGN");
			MySqlKeywordTables.ReservedWords.Add("FROM");
			MySqlKeywordTables.ReservedWords.Add("FULLTEXT");
			MySqlKeywordTables.ReservedWords.Add("FUNCTION");
			MySqlKeywordTables.ReservedWords.Add("GENERATED");
			MySqlKeywordTables.ReservedWords.Add("GET");
			MySqlKeywordTables.ReservedWords.Add("GRANT");
			MySqlKeywordTables.ReservedWords.Add("GROUP");
			MySqlKeywordTables.ReservedWords.Add("GROUPING");
			MySqlKeywordTables.ReservedWords.Add("GROUPS");
			MySqlKeywordTables.ReservedWords.Add("HAVING");
			MySqlKeywordTables.ReservedWords.Add("HIGH_PRIORITY");
			MySqlKeywordTables.ReservedWords.Add("HOUR_MICROSECOND");
			MySqlKeywordTables.ReservedWords.Add("HOUR_MINUTE");
			MySqlKeywordTables.ReservedWords.Add("HOUR_SECOND");
			MySqlKeywordTables.ReservedWords.Add("IF");
			MySqlKeywordTables.ReservedWords.Add("IGNORE");
			MySqlKeywordTables.ReservedWords.Add("IN");
			MySqlKeywordTables.ReservedWords.Add("INDEX");
			MySqlKeywordTables.ReservedWords.Add("INFILE");
			MySqlKeywordTables.ReservedWords.Add("INNER");
			MySqlKeywordTables.ReservedWords.Add("INOUT");
			MySqlKeywordTables.ReservedWords.Add("INSENSITIVE");
			MySqlKeywordTables.ReservedWords.Add("INSERT");
			MySqlKeywordTables.ReservedWords.Add("INT");
			MySqlKeywordTables.ReservedWords.Add("INT1");
			MySqlKeywordTables.ReservedWords.Add("INT2");
			MySqlKeywordTables.ReservedWords.Add("INT3");
			MySqlKeywordTables.ReservedWords.Add("INT4");
			MySqlKeywordTables.ReservedWords.Add("INT8");
			MySqlKeywordTables.ReservedWords.Add("INTEGER");
			MySqlKeywordTables.ReservedWords.Add("INTERVAL");
			MySqlKeywordTables.ReservedWords.Add("INTO");
			// IO_AFTER_GTIDS, IO_BEFORE_GTIDS and, further on, MASTER_BIND appear only in this
			// list, with no entry among the KeywordTokens additions above.
			MySqlKeywordTables.ReservedWords.Add("IO_AFTER_GTIDS");
			MySqlKeywordTables.ReservedWords.Add("IO_BEFORE_GTIDS");
			MySqlKeywordTables.ReservedWords.Add("IS");
			MySqlKeywordTables.ReservedWords.Add("ITERATE");
			MySqlKeywordTables.ReservedWords.Add("JOIN");
			MySqlKeywordTables.ReservedWords.Add("JSON_TABLE");
			MySqlKeywordTables.ReservedWords.Add("KEY");
			MySqlKeywordTables.ReservedWords.Add("KEYS");
			MySqlKeywordTables.ReservedWords.Add("KILL");
			MySqlKeywordTables.ReservedWords.Add("LAG");
			MySqlKeywordTables.ReservedWords.Add("LAST_VALUE");
			MySqlKeywordTables.ReservedWords.Add("LATERAL");
			MySqlKeywordTables.ReservedWords.Add("LEAD");
			MySqlKeywordTables.ReservedWords.Add("LEADING");
			MySqlKeywordTables.ReservedWords.Add("LEAVE");
			MySqlKeywordTables.ReservedWords.Add("LEFT");
			MySqlKeywordTables.ReservedWords.Add("LIKE");
			MySqlKeywordTables.ReservedWords.Add("LIMIT");
			MySqlKeywordTables.ReservedWords.Add("LINEAR");
			MySqlKeywordTables.ReservedWords.Add("LINES");
			MySqlKeywordTables.ReservedWords.Add("LOAD");
			MySqlKeywordTables.ReservedWords.Add("LOCALTIME");
			MySqlKeywordTables.ReservedWords.Add("LOCALTIMESTAMP");
			MySqlKeywordTables.ReservedWords.Add("LOCK");
			MySqlKeywordTables.ReservedWords.Add("LONG");
			MySqlKeywordTables.ReservedWords.Add("LONGBLOB");
			MySqlKeywordTables.ReservedWords.Add("LONGTEXT");
			MySqlKeywordTables.ReservedWords.Add("LOOP");
			MySqlKeywordTables.ReservedWords.Add("LOW_PRIORITY");
			MySqlKeywordTables.ReservedWords.Add("MASTER_BIND");
			// Of the three MASTER_ words added to KeywordTokens, only
			// MASTER_SSL_VERIFY_SERVER_CERT is also reserved here. MASTER_HEARTBEAT_PERIOD and
			// MASTER_SERVER_ID are not.
			MySqlKeywordTables.ReservedWords.Add("MASTER_SSL_VERIFY_SERVER_CERT");
			MySqlKeywordTables.ReservedWords.Add("MATCH");
			MySqlKeywordTables.ReservedWords.Add("MAXVALUE");
			MySqlKeywordTables.ReservedWords.Add("MEDIUMBLOB");
			MySqlKeywordTables.ReservedWords.Add("MEDIUMINT");
			MySqlKeywordTables.ReservedWords.Add("MEDIUMTEXT");
			MySqlKeywordTables.ReservedWords.Add("MIDDLEINT");
			MySqlKeywordTables.ReservedWords.Add("MINUTE_MICROSECOND");
			MySqlKeywordTables.ReservedWords.Add("MINUTE_SECOND");
			MySqlKeywordTables.ReservedWords.Add("MOD");
			MySqlKeywordTables.ReservedWords.Add("MODIFIES");
			MySqlKeywordTables.ReservedWords.Add("NATURAL");
			MySqlKeywordTables.ReservedWords.Add("NOT");
			MySqlKeywordTables.ReservedWords.Add("NO_WRITE_TO_BINLOG");
			MySqlKeywordTables.ReservedWords.Add("NTH_VALUE");
			MySqlKeywordTables.ReservedWords.Add("NTILE");
			MySqlKeywordTables.ReservedWords.Add("NULL");
			MySqlKeywordTables.ReservedWords.Add("NUMERIC");
			MySqlKeywordTables.ReservedWords.Add("OF");
			MySqlKeywordTables.ReservedWords.Add("ON");
			MySqlKeywordTables.ReservedWords.Add("OPTIMIZE");
			MySqlKeywordTables.ReservedWords.Add("OPTIMIZER_COSTS");
			MySqlKeywordTables.ReservedWords.Add("OPTION");
			MySqlKeywordTables.ReservedWords.Add("OPTIONALLY");
			MySqlKeywordTables.ReservedWords.Add("OR");
			MySqlKeywordTables.ReservedWords.Add("ORDER");
			MySqlKeywordTables.ReservedWords.Add("OUT");
			MySqlKeywordTables.ReservedWords.Add("OUTER");
			MySqlKeywordTables.ReservedWords.Add("OUTFILE");
			MySqlKeywordTables.ReservedWords.Add("OVER");
			MySqlKeywordTables.ReservedWords.Add("PARTITION");
			MySqlKeywordTables.ReservedWords.Add("PERCENT_RANK");
			// PERSIST_ONLY is reserved, while PERSIST is a key in KeywordTokens but is not listed
			// here. The two lists are filled separately, so a word added to one is not added to
			// the other.
			MySqlKeywordTables.ReservedWords.Add("PERSIST_ONLY");
			MySqlKeywordTables.ReservedWords.Add("PRECISION");
			MySqlKeywordTables.ReservedWords.Add("PRIMARY");
			MySqlKeywordTables.ReservedWords.Add("PROCEDURE");
			MySqlKeywordTables.ReservedWords.Add("PURGE");
			MySqlKeywordTables.ReservedWords.Add("RANGE");
			MySqlKeywordTables.ReservedWords.Add("RANK");
			MySqlKeywordTables.ReservedWords.Add("READ");
			MySqlKeywordTables.ReservedWords.Add("READS");
			MySqlKeywordTables.ReservedWords.Add("READ_WRITE");
			MySqlKeywordTables.ReservedWords.Add("REAL");
			MySqlKeywordTables.ReservedWords.Add("RECURSIVE");
			MySqlKeywordTables.ReservedWords.Add("REFERENCES");
			MySqlKeywordTables.ReservedWords.Add("REGEXP");
			MySqlKeywordTables.ReservedWords.Add("RELEASE");
			MySqlKeywordTables.ReservedWords.Add("RENAME");
			MySqlKeywordTables.ReservedWords.Add("REPEAT");
			MySqlKeywordTables.ReservedWords.Add("REPLACE");
			MySqlKeywordTables.ReservedWords.Add("REQUIRE");
			MySqlKeywordTables.ReservedWords.Add("RESIGNAL");
			MySqlKeywordTables.ReservedWords.Add("RESTRICT");
			MySqlKeywordTables.ReservedWords.Add("RETURN");
			MySqlKeywordTables.ReservedWords.Add("REVOKE");
			MySqlKeywordTables.ReservedWords.Add("RIGHT");
			MySqlKeywordTables.ReservedWords.Add("RLIKE");
			// ROW, ROWS, ROW_NUMBER follows ordinal order, since 'S' sorts below '_'.
			MySqlKeywordTables.ReservedWords.Add("ROW");
			MySqlKeywordTables.ReservedWords.Add("ROWS");
			MySqlKeywordTables.ReservedWords.Add("ROW_NUMBER");
			MySqlKeywordTables.ReservedWords.Add("SCHEMA");
			MySqlKeywordTables.ReservedWords.Add("SCHEMAS");
			MySqlKeywordTables.ReservedWords.Add("SECOND_MICROSECOND");
			MySqlKeywordTables.ReservedWords.Add("SELECT");
			MySqlKeywordTables.ReservedWords.Add("SENSITIVE");
			MySqlKeywordTables.ReservedWords.Add("SEPARATOR");
			MySqlKeywordTables.ReservedWords.Add("SET");
			MySqlKeywordTables.ReservedWords.Add("SHOW");
			MySqlKeywordTables.ReservedWords.Add("SIGNAL");
			MySqlKeywordTables.ReservedWords.Add("SMALLINT");
			MySqlKeywordTables.ReservedWords.Add("SPATIAL");
			MySqlKeywordTables.ReservedWords.Add("SPECIFIC");
			MySqlKeywordTables.ReservedWords.Add("SQL");
			MySqlKeywordTables.ReservedWords.Add("SQLEXCEPTION");
			MySqlKeywordTables.ReservedWords.Add("SQLSTATE");
			MySqlKeywordTables.ReservedWords.Add("SQLWARNING");
			// SQL_BIG_RESULT, SQL_CALC_FOUND_ROWS and SQL_SMALL_RESULT are the only SQL_ words
			// reserved here. The other three SQL_ keywords have codes in KeywordTokens but no
			// entry in this list.
			MySqlKeywordTables.ReservedWords.Add("SQL_BIG_RESULT");
			MySqlKeywordTables.ReservedWords.Add("SQL_CALC_FOUND_ROWS");
			MySqlKeywordTables.ReservedWords.Add("SQL_SMALL_RESULT");
			MySqlKeywordTables.ReservedWords.Add("SSL");
			MySqlKeywordTables.ReservedWords.Add("STARTING");
			MySqlKeywordTables.ReservedWords.Add("STORED");
			MySqlKeywordTables.ReservedWords.Add("STRAIGHT_JOIN");
			MySqlKeywordTables.ReservedWords.Add("SYSTEM");
			MySqlKeywordTables.ReservedWords.Add("TABLE");
			MySqlKeywordTables.ReservedWords.Add("TERMINATED");
			MySqlKeywordTables.ReservedWords.Add("THEN");
			MySqlKeywordTables.ReservedWords.Add("TINYBLOB");
			MySqlKeywordTables.ReservedWords.Add("TINYINT");
			MySqlKeywordTables.ReservedWords.Add("TINYTEXT");
			MySqlKeywordTables.ReservedWords.Add("TO");
			MySqlKeywordTables.ReservedWords.Add("TRAILING");
			MySqlKeywordTables.ReservedWords.Add("TRIGGER");
			MySqlKeywordTables.ReservedWords.Add("TRUE");
			MySqlKeywordTables.ReservedWords.Add("UNDO");
			MySqlKeywordTables.ReservedWords.Add("UNION");
			MySqlKeywordTables.ReservedWords.Add("UNIQUE");
			MySqlKeywordTables.ReservedWords.Add("UNLOCK");
			MySqlKeywordTables.ReservedWords.Add("UNSIGNED");
			MySqlKeywordTables.ReservedWords.Add("UPDATE");
			MySqlKeywordTables.ReservedWords.Add("USAGE");
			MySqlKeywordTables.ReservedWords.Add("USE");
			MySqlKeywordTables.ReservedWords.Add("USING");
			MySqlKeywordTables.ReservedWords.Add("UTC_DATE");
			MySqlKeywordTables.ReservedWords.Add("UTC_TIME");
			MySqlKeywordTables.ReservedWords.Add("UTC_TIMESTAMP");
			MySqlKeywordTables.ReservedWords.Add("VALUES");
			MySqlKeywordTables.ReservedWords.Add("VARBINARY");
			MySqlKeywordTables.ReservedWords.Add("VARCHAR");
			MySqlKeywordTables.ReservedWords.Add("VARCHARACTER");
			MySqlKeywordTables.ReservedWords.Add("VARYING");
			MySqlKeywordTables.ReservedWords.Add("VIRTUAL");
			MySqlKeywordTables.ReservedWords.Add("WHEN");
			MySqlKeywordTables.ReservedWords.Add("WHERE");
			MySqlKeywordTables.ReservedWords.Add("WHILE");
			MySqlKeywordTables.ReservedWords.Add("WINDOW");
			MySqlKeywordTables.ReservedWords.Add("WITH");
			MySqlKeywordTables.ReservedWords.Add("WRITE");
			MySqlKeywordTables.ReservedWords.Add("XOR");
			// YEAR_MONTH is reserved, while YEAR, a key in KeywordTokens, is not. A check against
			// this list must therefore use the exact word rather than a prefix.
			MySqlKeywordTables.ReservedWords.Add("YEAR_MONTH");
			// ZEROFILL is the last word added. After this line the constructor leaves all three
			// tables as they are; later changes can only come through the public fields.
			MySqlKeywordTables.ReservedWords.Add("ZEROFILL");
		}
	}
}
