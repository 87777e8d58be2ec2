/*
 * Declares data access for IMSInstitutionsLinked rows, each joining two institutions through a
 * relation record. It offers writes that can run in a transaction, reads, and one single-entity
 * lookup per foreign key.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSInstitutionsLinkedDal 的基础接口（成员都在 IIMSInstitutionsLinkedDal 中声明）
	/// </summary>
	public interface IIMSInstitutionsLinkedDalBase
	{
	}

	/// <summary>
	/// IMSInstitutionsLinkedDal 数据访问接口
	/// </summary>
	public interface IIMSInstitutionsLinkedDal : IIMSInstitutionsLinkedDalBase
	{
		int Create_IMSInstitutionsLinkedInsert(IMSInstitutionsLinked _IMSInstitutionsLinked);
		int Create_IMSInstitutionsLinkedInsert(SqlTransaction transaction, IMSInstitutionsLinked _IMSInstitutionsLinked);
		int Create_IMSInstitutionsLinkedUpdate(IMSInstitutionsLinked _IMSInstitutionsLinked);
		int Create_IMSInstitutionsLinkedUpdate(SqlTransaction transaction, IMSInstitutionsLinked _IMSInstitutionsLinked);
		int Create_IMSInstitutionsLinkedDelete(int IMS_InstitutionsLinkedID);
		int Create_IMSInstitutionsLinkedDelete(SqlTransaction transaction, int IMS_InstitutionsLinkedID);
		IMSInstitutionsLinked Populate_IMSInstitutionsLinked_FromDr(DataRow row);
		IMSInstitutionsLinked Get_IMSInstitutionsLinked(int iMS_InstitutionsLinkedID);
		DataSet Get_IMSInstitutionsLinkedAll();
		DataSet Get_IMSInstitutionsLinkedsByStart(int nStart);
		DataSet Get_IMSInstitutionsLinkedsByStart(int nStart, int nCount);
		/// <summary>
		/// Resolves the institution in the One position. The last method of the interface resolves
		/// the Two position.
		/// </summary>
		IMSInstitution SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOneFROMIMS_Institution(int iMSInstitutionOneID);
		/// <summary>
		/// Takes the link's relation id, named iMSOrganizationRelationID here, and returns one
		/// IMSInstitutionRelation.
		/// </summary>
		IMSInstitutionRelation SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelationFROMIMS_InstitutionRelation(int iMSOrganizationRelationID);
		IMSInstitution SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwoFROMIMS_Institution(int iMSInstitutionTwoID);
	}
}
