/*
 * Declares data access for IMSInstitutionDepart records. It offers writes with SqlTransaction
 * overloads, reads as an entity or a DataSet, and a lookup of the owning institution.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSInstitutionDepartDal 的基础接口（成员都在 IIMSInstitutionDepartDal 中声明）
	/// </summary>
	public interface IIMSInstitutionDepartDalBase
	{
	}

	/// <summary>
	/// IMSInstitutionDepartDal 数据访问接口
	/// </summary>
	public interface IIMSInstitutionDepartDal : IIMSInstitutionDepartDalBase
	{
		int Create_IMSInstitutionDepartInsert(IMSInstitutionDepart _IMSInstitutionDepart);
		int Create_IMSInstitutionDepartInsert(SqlTransaction transaction, IMSInstitutionDepart _IMSInstitutionDepart);
		int Create_IMSInstitutionDepartUpdate(IMSInstitutionDepart _IMSInstitutionDepart);
		int Create_IMSInstitutionDepartUpdate(SqlTransaction transaction, IMSInstitutionDepart _IMSInstitutionDepart);
		/// <summary>
		/// Delete works by key alone. The transactional overload lets it run together with other
		/// changes as one unit.
		/// </summary>
		int Create_IMSInstitutionDepartDelete(int IMS_InstitutionDepartID);
		int Create_IMSInstitutionDepartDelete(SqlTransaction transaction, int IMS_InstitutionDepartID);
		IMSInstitutionDepart Populate_IMSInstitutionDepart_FromDr(DataRow row);
		IMSInstitutionDepart Get_IMSInstitutionDepart(int iMS_InstitutionDepartID);
		DataSet Get_IMSInstitutionDepartAll();
		DataSet Get_IMSInstitutionDepartsByStart(int nStart);
		DataSet Get_IMSInstitutionDepartsByStart(int nStart, int nCount);
		/// <summary>
		/// Returns the single IMSInstitution for a department's iMSInstitutionID. This is the
		/// inverse of the department list that IIMSInstitutionDal declares.
		/// </summary>
		IMSInstitution SelectFKByFK_IMS_InstitutionDepart_IMS_InstitutionFROMIMS_Institution(int iMSInstitutionID);
	}
}
