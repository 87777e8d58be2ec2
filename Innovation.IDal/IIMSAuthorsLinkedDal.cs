/*
 * Declares data access for IMSAuthorsLinked rows, which join two authors through a relation
 * record. It offers writes that can run in a transaction, reads, and one lookup per foreign key.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSAuthorsLinkedDal 的基础接口（成员都在 IIMSAuthorsLinkedDal 中声明）
	/// </summary>
	public interface IIMSAuthorsLinkedDalBase
	{
	}

	/// <summary>
	/// IMSAuthorsLinkedDal 数据访问接口
	/// </summary>
	public interface IIMSAuthorsLinkedDal : IIMSAuthorsLinkedDalBase
	{
		int Create_IMSAuthorsLinkedInsert(IMSAuthorsLinked _IMSAuthorsLinked);
		int Create_IMSAuthorsLinkedInsert(SqlTransaction transaction, IMSAuthorsLinked _IMSAuthorsLinked);
		int Create_IMSAuthorsLinkedUpdate(IMSAuthorsLinked _IMSAuthorsLinked);
		int Create_IMSAuthorsLinkedUpdate(SqlTransaction transaction, IMSAuthorsLinked _IMSAuthorsLinked);
		int Create_IMSAuthorsLinkedDelete(int IMS_AuthorsLinkedID);
		int Create_IMSAuthorsLinkedDelete(SqlTransaction transaction, int IMS_AuthorsLinkedID);
		IMSAuthorsLinked Populate_IMSAuthorsLinked_FromDr(DataRow row);
		IMSAuthorsLinked Get_IMSAuthorsLinked(int iMS_AuthorsLinkedID);
		DataSet Get_IMSAuthorsLinkedAll();
		DataSet Get_IMSAuthorsLinkedsByStart(int nStart);
		DataSet Get_IMSAuthorsLinkedsByStart(int nStart, int nCount);
		/// <summary>
		/// The two author lookups mirror the One and Two positions of a link. To resolve a whole
		/// link, a caller calls both, plus the relation lookup below.
		/// </summary>
		Author SelectFKByFK_IMS_AuthorsLinked_AuthorOneFROMAuthor(int iMSAuthorOneId);
		Author SelectFKByFK_IMS_AuthorsLinked_AuthorTwoFROMAuthor(int iMSAuthorTwoId);
		/// <summary>
		/// Returns the single IMSAuthorRelation named by the link's relation id.
		/// </summary>
		IMSAuthorRelation SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelationFROMIMS_AuthorRelation(int iMSAuthorRelationID);
	}
}
