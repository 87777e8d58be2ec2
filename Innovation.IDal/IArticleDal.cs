/*
 * Declares the data-access contract for Article records. Writes go by entity or by ArticleId, each
 * with a SqlTransaction overload. Reads return entities or DataSets, and further methods follow
 * foreign keys in both directions.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// ArticleDal 的基础接口（成员都在 IArticleDal 中声明）
	/// </summary>
	public interface IArticleDalBase
	{
	}

	/// <summary>
	/// ArticleDal 数据访问接口
	/// </summary>
	public interface IArticleDal : IArticleDalBase
	{
		int Create_ArticleInsert(Article _Article);
		int Create_ArticleInsert(SqlTransaction transaction, Article _Article);
		int Create_ArticleUpdate(Article _Article);
		int Create_ArticleUpdate(SqlTransaction transaction, Article _Article);
		int Create_ArticleDelete(int ArticleId);
		int Create_ArticleDelete(SqlTransaction transaction, int ArticleId);
		Article Populate_Article_FromDr(DataRow row);
		Article Get_Article(int articleId);
		DataSet Get_ArticleAll();
		DataSet Get_ArticlesByStart(int nStart);
		DataSet Get_ArticlesByStart(int nStart, int nCount);
		/// <summary>
		/// Goes up the link, from the ACSId an Article carries to its single ArticleCollectSource.
		/// </summary>
		ArticleCollectSource SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticleCollectSource(int aCSId);
		/// <summary>
		/// This method and the next two return child rows keyed by ArticleId: author links,
		/// references and classifications.
		/// </summary>
		IList<AuthorArticle> SelectFKByFK_AuthorArticle_ArticleFROMAuthorArticle(int articleId);
		IList<ReferenceArticle> SelectFKByFK_FeferenceArticle_R_ArticleFROMReferenceArticle(int articleId);
		IList<IMSArticleClassification> SelectFKByFK_IMS_ArticleClassification_ArticleFROMIMS_ArticleClassification(int articleId);
		/// <summary>
		/// The two similarity lookups differ in which side the article is on. This one matches the
		/// ArticleOne side and the next matches the ArticleTwo side, so a caller who wants every
		/// similar pair must query both.
		/// </summary>
		IList<IMSArticleSimilar> SelectFKByFK_IMS_ArticleSimilar_ArticleOneFROMIMS_ArticleSimilar(int articleId);
		IList<IMSArticleSimilar> SelectFKByFK_IMS_ArticleSimilar_ArticleTwoFROMIMS_ArticleSimilar(int articleId);
	}
}
