/*
 * Declares data access for ReferenceArticle rows, which tie an article to a reference type. It
 * offers writes that can run in a transaction, reads, and lookups of both parents.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// ReferenceArticleDal 的基础接口（成员都在 IReferenceArticleDal 中声明）
	/// </summary>
	public interface IReferenceArticleDalBase
	{
	}

	/// <summary>
	/// ReferenceArticleDal 数据访问接口
	/// </summary>
	public interface IReferenceArticleDal : IReferenceArticleDalBase
	{
		int Create_ReferenceArticleInsert(ReferenceArticle _ReferenceArticle);
		int Create_ReferenceArticleInsert(SqlTransaction transaction, ReferenceArticle _ReferenceArticle);
		int Create_ReferenceArticleUpdate(ReferenceArticle _ReferenceArticle);
		int Create_ReferenceArticleUpdate(SqlTransaction transaction, ReferenceArticle _ReferenceArticle);
		int Create_ReferenceArticleDelete(int ReferenceArticleId);
		int Create_ReferenceArticleDelete(SqlTransaction transaction, int ReferenceArticleId);
		ReferenceArticle Populate_ReferenceArticle_FromDr(DataRow row);
		ReferenceArticle Get_ReferenceArticle(int referenceArticleId);
		DataSet Get_ReferenceArticleAll();
		DataSet Get_ReferenceArticlesByStart(int nStart);
		DataSet Get_ReferenceArticlesByStart(int nStart, int nCount);
		/// <summary>
		/// Takes the row's articleId and returns its Article. IArticleDal declares the reverse list
		/// under the same foreign-key name.
		/// </summary>
		Article SelectFKByFK_FeferenceArticle_R_ArticleFROMArticle(int articleId);
		/// <summary>
		/// Takes the rATId type key and returns one ReferenceArticleType.
		/// </summary>
		ReferenceArticleType SelectFKByFK_ReferenceArticle_R_ReferenceArticleTypeFROMReferenceArticleType(int rATId);
	}
}
