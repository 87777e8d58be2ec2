/*
 * Drives the back end the way a caller would. The Load constructor runs first, and its static
 * domain and dict are read right after it. An article source is then inserted, and its returned ID
 * is stored in the new article's ACSId. That key is later used to look the source up again, so the
 * source name can be printed next to the article read back by ID. A sentence is then segmented by
 * CnSegAnalyzer, and the knowledge nodes found for one word are listed.
 */
using System;
using System.Configuration;
using System.IO;
using Connet;
using Innovation.DALFactory;
using Innovation.IDal;
using Innovation.Model;
using Innovation.Utility;
using Lucene.Net.Analysis;

namespace Innovation.Example
{
	/// <summary>
	/// 示例：像调用方一样启动后端，存取文章，切分中文，查找知识节点
	/// </summary>
	class Program
	{
		static void Main()
		{
			new Load("Innovation", ConfigurationManager.AppSettings["ConnectionString"], "index");
			Console.WriteLine("领域: {0}, 词典 {1} 个词", Load.domain.Name, Load.dict.Count);

			ArticleCollectSource source = new ArticleCollectSource { ACSName = "中国学术期刊", ACSUrl = "http://journal.example" };
			int acsId = DataAccessFactory.Create_ArticleCollectSource().Create_ArticleCollectSourceInsert(source);
			IArticleDal articles = DataAccessFactory.Create_Article();
			int articleId = articles.Create_ArticleInsert(new Article
			{
				CArticleName = "诺基亚手机的通信技术", EArticleName = "Communication technology of Nokia phones",
				ACSId = acsId, JournalCName = "通信学报", CKeyWord = "手机;通信", FirstAuthor = "张三", IsChinese = 1
			});
			Article article = articles.Get_Article(articleId);
			Console.WriteLine("文章 {0}: {1} ({2}, {3})", article.ArticleId, article.CArticleName, article.JournalCName,
				articles.SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticleCollectSource(article.ACSId).ACSName);

			TokenStream tokens = new CnSegAnalyzer().TokenStream("content", new StringReader("我们的诺基亚手机价格是3000元"));
			Console.Write("分词:");
			// Next returns null once the stream is exhausted, which ends the loop. The start and
			// end offsets are character positions in the input string.
			for (Token t = tokens.Next(); t != null; t = tokens.Next())
				Console.Write(" {0}({1},{2})", t.TermText(), t.StartOffset(), t.EndOffset());
			Console.WriteLine();

			foreach (KnowNode node in new PublicModel().FindKnowNodes("手机"))
				Console.WriteLine("知识节点 {0}: {1}", node.Serial, node.Name);
		}
	}
}
