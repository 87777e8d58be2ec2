/*
 * Seeds a SQL Server database with a small concept domain: two knowledge trees, their nodes, node
 * attributes and node members. It then constructs Load once, which fills the static tables that
 * the other classes read. UtilityTests shares that fixture and checks several areas: the static
 * state of Load, the tokenizer and analyzer, DataBase file registration, PublicModel tree lookups,
 * and the Utilities tables built from the seeded rows. Every test reads the same static state, so
 * tests that swap a static field of Load or Server put it back in a finally block.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Connet;
using Innovation.Utility;
using Lucene.Net.Analysis;
using Xunit;

namespace Innovation.Tests
{
	/// <summary>
	/// Puts a small 中文概念库 domain into the stand-in and starts the back end with Load, as a caller does.
	/// </summary>
	public sealed class LoadFixture
	{
		/// <summary>
		/// A fresh temp folder for each fixture instance, so index files from earlier runs never
		/// mix with this one.
		/// </summary>
		public readonly string IndexDir = Path.Combine(Path.GetTempPath(), "innovation-index-" + Guid.NewGuid().ToString("N"));

		public LoadFixture()
		{
			using (var cnn = new SqlConnection(SqlServerFixture.ConnectionString))
			{
				cnn.Open();
				// Every table is emptied first, so the counts asserted later (two trees, five
				// nodes, two file rows) depend only on the rows inserted here.
				foreach (string table in new[] { "concept", "knowtree", "knownode", "nodeattr", "nodemember", "filtWords", "fileInfos", "fileUp" })
					Run(cnn, "delete from " + table);
				foreach (string concept in new[] { "我_1", "手_1", "价_1", "手机_1", "价格_1", "型号_1", "机身颜色_1", "黑色_1" })
					Run(cnn, "insert into concept (name, domain) values (@p0, N'中文概念库')", concept);
				Run(cnn, "insert into filtWords (word) values (@p0)", "广告");
				Run(cnn, "insert into knowtree (domain, name, comment) values (N'中文概念库', @p0, @p1)", "手机", "产品知识树");
				Run(cnn, "insert into knowtree (domain, name, comment) values (N'中文概念库', @p0, @p1)", "功能", "支撑知识树");
				// Node 1 is the root of the 手机 tree, with a null parent, and nodes 2 and 3 hang
				// under it. The 功能 tree has two roots, which gives five nodes in all.
				Node(cnn, "手机", "1", "手机", null);
				Node(cnn, "手机", "2", "诺基亚N95", "1");
				Node(cnn, "手机", "3", "诺基亚N73", "1");
				Node(cnn, "功能", "1", "拍照", null);
				Node(cnn, "功能", "2", "音乐", null);
				// Node 1 declares 型号_1 and 价格_1 with null values. The value-keyed tables in
				// Utilities are therefore expected to hold only nodes 2 and 3, while AttriNameHt
				// still lists node 1 with ord 0.
				Attr(cnn, "1", 0, "型号_1", null);
				Attr(cnn, "1", 1, "价格_1", null);
				Attr(cnn, "2", 0, "型号_1", "N95");
				Attr(cnn, "2", 1, "价格_1", "3000");
				Attr(cnn, "2", 2, "机身颜色_1", "黑色_1");
				Attr(cnn, "3", 0, "型号_1", "N73");
				Attr(cnn, "3", 1, "机身颜色_1", "白色");
				// Nodes 1 and 2 both get 手机_1 as a member, which is why FindKnowNodes("手机") later
				// returns serials 1 and 2 but not 3.
				foreach (string serial in new[] { "1", "2" })
					Run(cnn, "insert into nodemember (domain, tree, serial, concept) values (N'中文概念库', N'手机', @p0, N'手机_1')", serial);
			}
			// An empty segments file is written before Load runs, because OpenIndex only yields a
			// reader once that file exists, as the index test shows.
			Directory.CreateDirectory(IndexDir);
			File.WriteAllText(Path.Combine(IndexDir, "segments"), "");
			// Load is built only for its effect on static fields; the instance itself is
			// discarded.
			new Load("Innovation", SqlServerFixture.ConnectionString, IndexDir);
		}

		static void Node(SqlConnection cnn, string tree, string serial, string name, string parent)
		{
			Run(cnn, "insert into knownode (domain, tree, serial, name, parent) values (N'中文概念库', @p0, @p1, @p2, @p3)", tree, serial, name, parent);
		}

		static void Attr(SqlConnection cnn, string serial, int ord, string name, string value)
		{
			Run(cnn, "insert into nodeattr (domain, tree, serial, ord, attrname, attrvalue) values (N'中文概念库', N'手机', @p0, @p1, @p2, @p3)", serial, ord, name, value);
		}

		public static void Run(SqlConnection cnn, string sql, params object[] values)
		{
			var cmd = new SqlCommand(sql, cnn);
			for (int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
			cmd.ExecuteNonQuery();
		}
	}

	[Collection("database")]
	public class UtilityTests : IClassFixture<LoadFixture>
	{
		readonly LoadFixture load;

		public UtilityTests(LoadFixture load)
		{
			this.load = load;
		}

		[Fact]
		public void LoadConnectsLoadsTheDomainDictionaryFilterWordsAndIndex()
		{
			// The constructor is expected to publish the same Server and domain objects through
			// both Load and Server.CurServer.
			Assert.Same(Load.server, Server.CurServer);
			Assert.Same(Load.domain, Server.CurServer.CurDomain);
			Assert.Equal(2, Load.domain.KnowTreeList.Count);
			// The dictionary is built from the seeded concepts. The test pins the values stored
			// for 手 and 机, but only checks that 手机 is present.
			Assert.Equal(2, Load.dict["手"]);
			Assert.True(Load.dict.Contains("手机"));
			Assert.Equal(4, Load.dict["机"]);
			Assert.True(Load.filtWords.Contains("广告"));
			Assert.Equal(load.IndexDir, Load.indexDir);
			Assert.NotNull(Load.reader);
		}

		[Fact]
		public void LoadWithAConnectionStringThatReachesNothingThrowsItsArgumentException()
		{
			// A failing Load may already have replaced the current server, so the old one is saved
			// and written back into both static fields.
			Server current = Server.CurServer;
			try
			{
				// Port 1 on loopback with a three-second timeout makes the connection fail
				// quickly, and that failure is expected to surface as ArgumentException.
				Assert.Throws<ArgumentException>(() => new Load("Innovation", "Data Source=127.0.0.1,1;User ID=sa;Password=sa;Connect Timeout=3"));
			}
			finally
			{
				Load.server = Server.CurServer = current;
			}
		}

		[Fact]
		public void OpenIndexAndCloseIndexUseTheIndexFolder()
		{
			string indexDir = Load.indexDir;
			Lucene.Net.Index.IndexReader reader = Load.reader;
			// Clearing the reader and pointing indexDir at a new folder keeps this test away from
			// the fixture's index; both values are restored in finally.
			Load.reader = null;
			string newDir = Path.Combine(Path.GetTempPath(), "innovation-index-" + Guid.NewGuid().ToString("N"));
			Load.indexDir = newDir;
			try
			{
				// The first OpenIndex creates the missing folder but leaves reader null, since
				// there is no segments file yet. After one is written, the second OpenIndex yields
				// a reader.
				Load.OpenIndex();
				Assert.Equal(newDir, Load.indexDir);
				Assert.True(Directory.Exists(newDir));
				Assert.Null(Load.reader);
				Load.CloseIndex();
				File.WriteAllText(newDir + Path.DirectorySeparatorChar + "segments", "");
				Load.OpenIndex();
				Assert.NotNull(Load.reader);
				Load.CloseIndex();
			}
			finally
			{
				Directory.Delete(newDir, true);
				Load.indexDir = indexDir;
				Load.reader = reader;
			}
		}

		[Fact]
		public void CnSegAnalyzerSplitsByTheDictionaryLowerCasesAndDropsStopWords()
		{
			// Worked example: 的 comes out at offsets 1–2, 手机 at 2–4, abc at 5–8 and 价格 at 8–10. 我
			// at offset 0 and the space at 4 produce no token, and ABC is lower-cased.
			TokenStream stream = new CnSegAnalyzer().TokenStream("content", new StringReader("我的手机 ABC价格"));
			var tokens = new StringBuilder();
			for (Token t = stream.Next(); t != null; t = stream.Next())
				tokens.AppendFormat("{0}({1},{2}) ", t.TermText(), t.StartOffset(), t.EndOffset());
			Assert.Equal("的(1,2) 手机(2,4) abc(5,8) 价格(8,10) ", tokens.ToString());
		}

		[Fact]
		public void CnTokenizerThrowsOnAnEmptyDictionary()
		{
			// An empty Hashtable makes the CnTokenizer constructor throw ArgumentNullException;
			// the fixture's dictionary is put back afterwards.
			Hashtable dict = Load.dict;
			Load.dict = new Hashtable();
			try
			{
				Assert.Throws<ArgumentNullException>(() => new CnTokenizer(new StringReader("手机")));
			}
			finally
			{
				Load.dict = dict;
			}
		}

		[Fact]
		public void DataBaseRegistersPagesAndTextFilesListsUploadedFilesAndReadsTables()
		{
			string root = Path.Combine(Path.GetTempPath(), "innovation-site-" + Guid.NewGuid().ToString("N"));
			string site = Path.Combine(root, "news");
			Directory.CreateDirectory(site);
			// The page is stored as GB2312 bytes with a matching meta charset, so the title 手机新闻
			// only reads back correctly if that charset is honoured.
			File.WriteAllBytes(Path.Combine(site, "a.htm"), Encoding.GetEncoding("gb2312").GetBytes(
				"<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\"><title>手机新闻</title></head></html>"));
			File.WriteAllText(Path.Combine(site, "说明.txt"), "text");
			File.WriteAllText(Path.Combine(site, "c.jpg"), "");
			var db = new DataBase();
			// Only a.htm and 说明.txt are expected to register, and c.jpg is skipped. The text
			// file's title is its name without the extension. The URL is the path relative to root
			// with forward slashes.
			db.UploadFilesInfo(root);

			DataTable files = DataBase.GetTable("fileInfos");
			Assert.Equal(2, files.Rows.Count);
			DataTable page = DataBase.GetTable("fileInfos", "fileExt = '.htm'");
			Assert.Equal("手机新闻", page.Rows[0]["fileTitle"]);
			Assert.Equal("/news/a.htm", page.Rows[0]["fileUrl"]);
			Assert.Equal("说明", DataBase.GetTable("fileInfos", "fileExt = '.txt'").Rows[0]["fileTitle"]);
			Assert.Equal("/news/a.htm", PublicModel.GetUrl(Convert.ToInt32(page.Rows[0]["fileId"])));
			Assert.Null(PublicModel.GetUrl(-1));

			using (var cnn = new SqlConnection(SqlServerFixture.ConnectionString))
			{
				cnn.Open();
				// fileUp holds absolute paths, and GetFilesInfo returns a FileInfo only for a.htm,
				// leaving out the missing gone.htm. Passing that missing file to UploadFilesInfo
				// is expected to throw.
				LoadFixture.Run(cnn, "insert into fileUp (fileUrl) values (@p0)", Path.Combine(site, "a.htm"));
				LoadFixture.Run(cnn, "insert into fileUp (fileUrl) values (@p0)", Path.Combine(site, "gone.htm"));
			}
			ArrayList uploaded = db.GetFilesInfo();
			Assert.Equal("a.htm", Assert.IsType<FileInfo>(Assert.Single(uploaded)).Name);
			Assert.ThrowsAny<Exception>(() => db.UploadFilesInfo(new ArrayList { new FileInfo(Path.Combine(site, "gone.htm")) }));
			Directory.Delete(root, true);
		}

		[Fact]
		public void GetFileTypeSortsExtensions()
		{
			// The extensions map to the categories 0, 1, 2 and 3, in the order listed.
			Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { ".shtml", ".png", ".swf", ".doc" }.Select(DataBase.GetFileType));
		}

		[Fact]
		public void PublicModelFindsTreesNodesAndTheirLinks()
		{
			var model = new PublicModel();
			Assert.Equal(2, model.GetKnowTrees().Count);
			Assert.Equal(5, model.GetKnowNodes().Count);
			Assert.Equal("诺基亚N95", PublicModel.FindKnowNode("2").Name);
			Assert.Equal("音乐", PublicModel.FindKnowNode("功能", "2").Name);
			// An unknown serial, or a serial that is absent from the named tree, gives null rather
			// than throwing.
			Assert.Null(PublicModel.FindKnowNode("9"));
			Assert.Null(PublicModel.FindKnowNode("功能", "3"));
			Assert.Equal("1", model.KnowNodeParent("3").Serial);
			Assert.Equal("手机_1", ((Concept)Assert.Single(model.KnowNodeMember("2"))).ConcName);
			Assert.Equal(2, model.KnowNodeChildren("1").Count);
			Assert.Equal(new[] { "1", "2" }, model.FindKnowNodes("手机").Cast<KnowNode>().Select(n => n.Serial));
			// FindKnowNodes returns null, not an empty list, when no node has a matching member.
			Assert.Null(model.FindKnowNodes("电脑"));
		}

		[Fact]
		public void UtilitiesBuildsItsTablesFromTheWordListAndTheDomain()
		{
			// Attribute values become lower-cased keys, so N95 is stored as n95. Entries take the
			// form serial@tree, AttriNameHt adds @ord, and the price key is the double 3000.0.
			Assert.Equal(1, Utilities.emptyWordHashTb["的"]);
			Assert.True(Utilities.emptyEnglishWordTb.Contains("the"));
			Assert.Equal(1, Utilities.chineseNumHashTab["一"]);
			Assert.Equal(10, Utilities.chineseNumHashTab["十"]);
			Assert.Equal(100, Utilities.chinesNumWeightHt["百"]);
			Assert.Equal(new[] { "2@手机" }, Utilities.knowNodeAttri["n95"]);
			Assert.Equal(new[] { "2@手机" }, Utilities.knowNodeAttri["黑色_1"]);
			Assert.Equal(new[] { "3@手机" }, Utilities.ProductTypeHashTable["n73"]);
			Assert.Equal(new[] { "2@手机" }, Utilities.ProductPriceHashTable[3000.0]);
			Assert.Equal(new[] { "3@手机" }, Utilities.ColorHashTable["白色"]);
			Assert.Equal(new[] { "型号_1" }, Utilities.AttriValue2AttriNameHt["n95"]);
			Assert.Equal(new[] { "1@手机@0", "2@手机@0", "3@手机@0" }, Utilities.AttriNameHt["型号_1"]);
			// The 功能 tree is folded into one SupportTreeExpress. Its Express joins the node names,
			// each followed by a |, and AttNameAndNodes maps each name to serial@tree.
			var support = (SupportTreeExpress)Assert.Single(Utilities.supportAttriList);
			Assert.Equal("拍照|音乐|", support.Express);
			Assert.Equal("2@功能", support.AttNameAndNodes["音乐"]);
		}

		[Fact]
		public void UtilitiesHelpersReadNamesValuesDatesAndSubtrees()
		{
			// The root node's attribute names are joined without their _1 suffix, each followed by
			// @. An unknown tree gives an empty string.
			Assert.Equal("型号@价格@", Utilities.GetTreeAttriName("手机"));
			Assert.Equal("", Utilities.GetTreeAttriName("电脑"));
			Assert.Equal(new[] { "手机_1" }, Utilities.GetObjString(PublicModel.FindKnowNode("2").Member[0]).Cast<string>());
			Assert.Equal(new[] { "n95" }, Utilities.GetObjString("N95").Cast<string>());
			// The date 2008-5-1 fills characters 3 to 10 after 会议于, so EndPos 11 points one past
			// its end. The 2月30日 text adds no second entry.
			TimeInfo time = (TimeInfo)Assert.Single(Utilities.DigOutTimeInfoFromStr("会议于2008-5-1召开，2月30日截止"));
			Assert.Equal(new DateTime(2008, 5, 1), time.DateTimeInfo);
			Assert.Equal(3, time.StartPos);
			Assert.Equal(11, time.EndPos);
			// The subtree list gives serials 2 and 3 before 1, so children come before the node
			// they belong to.
			Assert.Equal(new[] { "2", "3", "1" }, Utilities.GetAllChildrenOfKnowNode(PublicModel.FindKnowNode("1")).Cast<KnowNode>().Select(n => n.Serial));
		}
	}
}
