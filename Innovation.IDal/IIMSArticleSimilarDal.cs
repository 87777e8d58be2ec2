/*
 * Declares data access for IMSArticleSimilar rows, which pair two articles with a weight and a
 * keyword. Unlike most interfaces here, it has no empty base interface.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSArticleSimilarDal 数据访问接口
	/// </summary>
	public interface IIMSArticleSimilarDal
	{
		int Create_IMSArticleSimilarInsert(IMSArticleSimilar _IMSArticleSimilar);
		int Create_IMSArticleSimilarInsert(SqlTransaction transaction, IMSArticleSimilar _IMSArticleSimilar);
		int Create_IMSArticleSimilarUpdate(IMSArticleSimilar _IMSArticleSimilar);
		int Create_IMSArticleSimilarUpdate(SqlTransaction transaction, IMSArticleSimilar _IMSArticleSimilar);
		int Create_IMSArticleSimilarDelete(int IMS_ArticleSimilarID);
		int Create_IMSArticleSimilarDelete(SqlTransaction transaction, int IMS_ArticleSimilarID);
		IMSArticleSimilar Populate_IMSArticleSimilar_FromDr(DataRow row);
		IMSArticleSimilar Get_IMSArticleSimilar(int iMS_ArticleSimilarID);
		DataSet Get_IMSArticleSimilarAll();
		DataSet Get_IMSArticleSimilarsByStart(int nStart);
		DataSet Get_IMSArticleSimilarsByStart(int nStart, int nCount);
		/// <summary>
		/// The two articles of a pair are resolved separately: IMSArticleOneId through this method
		/// and IMSArticleTwoId through the next.
		/// </summary>
		Article SelectFKByFK_IMS_ArticleSimilar_ArticleOneFROMArticle(int iMSArticleOneId);
		Article SelectFKByFK_IMS_ArticleSimilar_ArticleTwoFROMArticle(int iMSArticleTwoId);
	}
}
