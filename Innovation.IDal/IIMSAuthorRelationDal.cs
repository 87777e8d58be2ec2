/*
 * Declares data access for IMSAuthorRelation records. It offers writes that can run in a
 * transaction, reads, and one child lookup.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSAuthorRelationDal 数据访问接口
	/// </summary>
	public interface IIMSAuthorRelationDal
	{
		int Create_IMSAuthorRelationInsert(IMSAuthorRelation _IMSAuthorRelation);
		int Create_IMSAuthorRelationInsert(SqlTransaction transaction, IMSAuthorRelation _IMSAuthorRelation);
		int Create_IMSAuthorRelationUpdate(IMSAuthorRelation _IMSAuthorRelation);
		int Create_IMSAuthorRelationUpdate(SqlTransaction transaction, IMSAuthorRelation _IMSAuthorRelation);
		int Create_IMSAuthorRelationDelete(int IMS_AuthorRelationID);
		int Create_IMSAuthorRelationDelete(SqlTransaction transaction, int IMS_AuthorRelationID);
		IMSAuthorRelation Populate_IMSAuthorRelation_FromDr(DataRow row);
		IMSAuthorRelation Get_IMSAuthorRelation(int iMS_AuthorRelationID);
		DataSet Get_IMSAuthorRelationAll();
		DataSet Get_IMSAuthorRelationsByStart(int nStart);
		DataSet Get_IMSAuthorRelationsByStart(int nStart, int nCount);
		/// <summary>
		/// Returns the IMSAuthorsLinked rows that refer to this relation by iMSAuthorRelationID.
		/// IIMSAuthorsLinkedDal declares the reverse lookup, from a link to its relation.
		/// </summary>
		IList<IMSAuthorsLinked> SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelationFROMIMS_AuthorsLinked(int iMSAuthorRelationID);
	}
}
