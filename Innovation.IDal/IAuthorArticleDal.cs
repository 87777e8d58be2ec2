/*
 * Declares data access for AuthorArticle, the link rows that pair an ArticleId with an AuthorId.
 * It offers writes with SqlTransaction overloads, reads, and lookups of both linked entities.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// AuthorArticleDal 的基础接口（成员都在 IAuthorArticleDal 中声明）
	/// </summary>
	public interface IAuthorArticleDalBase
	{
	}

	/// <summary>
	/// AuthorArticleDal 数据访问接口
	/// </summary>
	public interface IAuthorArticleDal : IAuthorArticleDalBase
	{
		int Create_AuthorArticleInsert(AuthorArticle _AuthorArticle);
		int Create_AuthorArticleInsert(SqlTransaction transaction, AuthorArticle _AuthorArticle);
		int Create_AuthorArticleUpdate(AuthorArticle _AuthorArticle);
		int Create_AuthorArticleUpdate(SqlTransaction transaction, AuthorArticle _AuthorArticle);
		int Create_AuthorArticleDelete(int AuthorArticleID);
		int Create_AuthorArticleDelete(SqlTransaction transaction, int AuthorArticleID);
		AuthorArticle Populate_AuthorArticle_FromDr(DataRow row);
		AuthorArticle Get_AuthorArticle(int authorArticleID);
		DataSet Get_AuthorArticleAll();
		DataSet Get_AuthorArticlesByStart(int nStart);
		DataSet Get_AuthorArticlesByStart(int nStart, int nCount);
		/// <summary>
		/// Resolves each side of a link row. Pass the row's ArticleId here and its AuthorId to the
		/// next method to get the Article and Author it joins.
		/// </summary>
		Article SelectFKByFK_AuthorArticle_ArticleFROMArticle(int articleId);
		Author SelectFKByFK_AuthorArticle_AuthorFROMAuthor(int authorId);
	}
}
