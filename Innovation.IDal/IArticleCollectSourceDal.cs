/*
 * Declares the data-access contract for ArticleCollectSource records. It offers insert, update and
 * delete, each with an overload that takes a SqlTransaction so that several writes can share one
 * transaction. It also offers reads of single records or DataSets, and a lookup of the articles
 * tied to a source.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// ArticleCollectSourceDal 的基础接口（成员都在 IArticleCollectSourceDal 中声明）
	/// </summary>
	public interface IArticleCollectSourceDalBase
	{
	}

	/// <summary>
	/// ArticleCollectSourceDal 数据访问接口
	/// </summary>
	public interface IArticleCollectSourceDal : IArticleCollectSourceDalBase
	{
		int Create_ArticleCollectSourceInsert(ArticleCollectSource _ArticleCollectSource);
		int Create_ArticleCollectSourceInsert(SqlTransaction transaction, ArticleCollectSource _ArticleCollectSource);
		int Create_ArticleCollectSourceUpdate(ArticleCollectSource _ArticleCollectSource);
		int Create_ArticleCollectSourceUpdate(SqlTransaction transaction, ArticleCollectSource _ArticleCollectSource);
		int Create_ArticleCollectSourceDelete(int ACSId);
		int Create_ArticleCollectSourceDelete(SqlTransaction transaction, int ACSId);
		ArticleCollectSource Populate_ArticleCollectSource_FromDr(DataRow row);
		ArticleCollectSource Get_ArticleCollectSource(int aCSId);
		DataSet Get_ArticleCollectSourceAll();
		DataSet Get_ArticleCollectSourcesByStart(int nStart);
		DataSet Get_ArticleCollectSourcesByStart(int nStart, int nCount);
		/// <summary>
		/// Takes a source key and returns the Article entities whose ACSId refers to it. The result
		/// is a list rather than a DataSet.
		/// </summary>
		IList<Article> SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticle(int aCSId);
	}
}
