/*
 * Declares data access for Author records. It offers writes that can run in a transaction, reads,
 * and lookups of every child table keyed by AuthorId: article links, institutions, knowledge nodes
 * and author-to-author links.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// AuthorDal 的基础接口（成员都在 IAuthorDal 中声明）
	/// </summary>
	public interface IAuthorDalBase
	{
	}

	/// <summary>
	/// AuthorDal 数据访问接口
	/// </summary>
	public interface IAuthorDal : IAuthorDalBase
	{
		int Create_AuthorInsert(Author _Author);
		int Create_AuthorInsert(SqlTransaction transaction, Author _Author);
		int Create_AuthorUpdate(Author _Author);
		int Create_AuthorUpdate(SqlTransaction transaction, Author _Author);
		int Create_AuthorDelete(int AuthorId);
		int Create_AuthorDelete(SqlTransaction transaction, int AuthorId);
		Author Populate_Author_FromDr(DataRow row);
		Author Get_Author(int authorId);
		DataSet Get_AuthorAll();
		DataSet Get_AuthorsByStart(int nStart);
		DataSet Get_AuthorsByStart(int nStart, int nCount);
		IList<AuthorArticle> SelectFKByFK_AuthorArticle_AuthorFROMAuthorArticle(int authorId);
		IList<IMSAuthorInstitution> SelectFKByFK_IMS_AuthorInstitution_AuthorFROMIMS_AuthorInstitution(int authorId);
		IList<IMSAuthorKnowNode> SelectFKByFK_IMS_AuthorKnowNode_AuthorFROMIMS_AuthorKnowNode(int authorId);
		/// <summary>
		/// An author link row can hold the author on the AuthorOne side or the AuthorTwo side. This
		/// method and the next each cover one side, so both are needed to find all links of an
		/// author.
		/// </summary>
		IList<IMSAuthorsLinked> SelectFKByFK_IMS_AuthorsLinked_AuthorOneFROMIMS_AuthorsLinked(int authorId);
		IList<IMSAuthorsLinked> SelectFKByFK_IMS_AuthorsLinked_AuthorTwoFROMIMS_AuthorsLinked(int authorId);
	}
}
