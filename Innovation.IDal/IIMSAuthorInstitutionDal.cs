/*
 * Declares data access for IMSAuthorInstitution rows, which tie an author to an institution and a
 * department by id. It offers writes that can run in a transaction, reads, and lookups of the
 * linked Author and IMSInstitution.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSAuthorInstitutionDal 的基础接口（成员都在 IIMSAuthorInstitutionDal 中声明）
	/// </summary>
	public interface IIMSAuthorInstitutionDalBase
	{
	}

	/// <summary>
	/// IMSAuthorInstitutionDal 数据访问接口
	/// </summary>
	public interface IIMSAuthorInstitutionDal : IIMSAuthorInstitutionDalBase
	{
		int Create_IMSAuthorInstitutionInsert(IMSAuthorInstitution _IMSAuthorInstitution);
		int Create_IMSAuthorInstitutionInsert(SqlTransaction transaction, IMSAuthorInstitution _IMSAuthorInstitution);
		int Create_IMSAuthorInstitutionUpdate(IMSAuthorInstitution _IMSAuthorInstitution);
		int Create_IMSAuthorInstitutionUpdate(SqlTransaction transaction, IMSAuthorInstitution _IMSAuthorInstitution);
		int Create_IMSAuthorInstitutionDelete(int IMS_AuthorInstitutionID);
		int Create_IMSAuthorInstitutionDelete(SqlTransaction transaction, int IMS_AuthorInstitutionID);
		IMSAuthorInstitution Populate_IMSAuthorInstitution_FromDr(DataRow row);
		IMSAuthorInstitution Get_IMSAuthorInstitution(int iMS_AuthorInstitutionID);
		DataSet Get_IMSAuthorInstitutionAll();
		DataSet Get_IMSAuthorInstitutionsByStart(int nStart);
		DataSet Get_IMSAuthorInstitutionsByStart(int nStart, int nCount);
		/// <summary>
		/// Takes the row's IMSAuthorID and returns the single Author.
		/// </summary>
		Author SelectFKByFK_IMS_AuthorInstitution_AuthorFROMAuthor(int iMSAuthorID);
		/// <summary>
		/// Takes IMSInstitutionID and returns one IMSInstitution. This is the reverse of the list
		/// that IIMSInstitutionDal returns for the same key.
		/// </summary>
		IMSInstitution SelectFKByFK_IMS_AuthorInstitution_IMS_InstitutionFROMIMS_Institution(int iMSInstitutionID);
	}
}
