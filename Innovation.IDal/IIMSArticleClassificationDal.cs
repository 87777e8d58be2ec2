/*
 * Declares data access for IMSArticleClassification rows, which place an ArticleId on a knowledge
 * node with a rank and a weight. It offers writes with SqlTransaction overloads and reads by key,
 * in full, or from a start position. It also declares a lookup of the owning article.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSArticleClassificationDal 的基础接口（成员都在 IIMSArticleClassificationDal 中声明）
	/// </summary>
	public interface IIMSArticleClassificationDalBase
	{
	}

	/// <summary>
	/// IMSArticleClassificationDal 数据访问接口
	/// </summary>
	public interface IIMSArticleClassificationDal : IIMSArticleClassificationDalBase
	{
		int Create_IMSArticleClassificationInsert(IMSArticleClassification _IMSArticleClassification);
		int Create_IMSArticleClassificationInsert(SqlTransaction transaction, IMSArticleClassification _IMSArticleClassification);
		int Create_IMSArticleClassificationUpdate(IMSArticleClassification _IMSArticleClassification);
		int Create_IMSArticleClassificationUpdate(SqlTransaction transaction, IMSArticleClassification _IMSArticleClassification);
		/// <summary>
		/// Delete takes only the IMS_ArticleClassificationID key, while Insert and Update take the
		/// whole entity.
		/// </summary>
		int Create_IMSArticleClassificationDelete(int IMS_ArticleClassificationID);
		int Create_IMSArticleClassificationDelete(SqlTransaction transaction, int IMS_ArticleClassificationID);
		IMSArticleClassification Populate_IMSArticleClassification_FromDr(DataRow row);
		IMSArticleClassification Get_IMSArticleClassification(int iMS_ArticleClassificationID);
		DataSet Get_IMSArticleClassificationAll();
		DataSet Get_IMSArticleClassificationsByStart(int nStart);
		DataSet Get_IMSArticleClassificationsByStart(int nStart, int nCount);
		/// <summary>
		/// Pass the row's ArticleId to get the single Article it classifies.
		/// </summary>
		Article SelectFKByFK_IMS_ArticleClassification_ArticleFROMArticle(int articleId);
	}
}
