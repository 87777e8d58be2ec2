/*
 * Declares data access for IMSInstitutionRelation records, the records that institution links
 * point to. It offers writes with SqlTransaction overloads, reads, and a lookup of the links that
 * use a relation.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSInstitutionRelationDal 的基础接口（成员都在 IIMSInstitutionRelationDal 中声明）
	/// </summary>
	public interface IIMSInstitutionRelationDalBase
	{
	}

	/// <summary>
	/// IMSInstitutionRelationDal 数据访问接口
	/// </summary>
	public interface IIMSInstitutionRelationDal : IIMSInstitutionRelationDalBase
	{
		int Create_IMSInstitutionRelationInsert(IMSInstitutionRelation _IMSInstitutionRelation);
		int Create_IMSInstitutionRelationInsert(SqlTransaction transaction, IMSInstitutionRelation _IMSInstitutionRelation);
		int Create_IMSInstitutionRelationUpdate(IMSInstitutionRelation _IMSInstitutionRelation);
		int Create_IMSInstitutionRelationUpdate(SqlTransaction transaction, IMSInstitutionRelation _IMSInstitutionRelation);
		int Create_IMSInstitutionRelationDelete(int IMS_InstitutionRelationID);
		int Create_IMSInstitutionRelationDelete(SqlTransaction transaction, int IMS_InstitutionRelationID);
		IMSInstitutionRelation Populate_IMSInstitutionRelation_FromDr(DataRow row);
		IMSInstitutionRelation Get_IMSInstitutionRelation(int iMS_InstitutionRelationID);
		DataSet Get_IMSInstitutionRelationAll();
		/// <summary>
		/// The two ByStart overloads differ only in whether a count is passed along with the start.
		/// </summary>
		DataSet Get_IMSInstitutionRelationsByStart(int nStart);
		DataSet Get_IMSInstitutionRelationsByStart(int nStart, int nCount);
		/// <summary>
		/// Returns the IMSInstitutionsLinked rows that refer to this relation.
		/// IIMSInstitutionsLinkedDal resolves the opposite direction, where the parameter is named
		/// iMSOrganizationRelationID.
		/// </summary>
		IList<IMSInstitutionsLinked> SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelationFROMIMS_InstitutionsLinked(int iMSInstitutionRelationID);
	}
}
