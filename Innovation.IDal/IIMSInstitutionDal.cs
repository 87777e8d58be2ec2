/*
 * Declares data access for IMSInstitution records, which are the parent of several IMS tables. It
 * offers writes with SqlTransaction overloads, reads, and list lookups of every child table keyed
 * by institution id.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSInstitutionDal 数据访问接口
	/// </summary>
	public interface IIMSInstitutionDal
	{
		int Create_IMSInstitutionInsert(IMSInstitution _IMSInstitution);
		int Create_IMSInstitutionInsert(SqlTransaction transaction, IMSInstitution _IMSInstitution);
		int Create_IMSInstitutionUpdate(IMSInstitution _IMSInstitution);
		int Create_IMSInstitutionUpdate(SqlTransaction transaction, IMSInstitution _IMSInstitution);
		int Create_IMSInstitutionDelete(int IMS_InstitutionID);
		int Create_IMSInstitutionDelete(SqlTransaction transaction, int IMS_InstitutionID);
		IMSInstitution Populate_IMSInstitution_FromDr(DataRow row);
		IMSInstitution Get_IMSInstitution(int iMS_InstitutionID);
		DataSet Get_IMSInstitutionAll();
		DataSet Get_IMSInstitutionsByStart(int nStart);
		DataSet Get_IMSInstitutionsByStart(int nStart, int nCount);
		/// <summary>
		/// Each of these lookups returns the child rows of one table for the given iMSInstitutionID
		/// as a list, never as a DataSet.
		/// </summary>
		IList<IMSAuthorInstitution> SelectFKByFK_IMS_AuthorInstitution_IMS_InstitutionFROMIMS_AuthorInstitution(int iMSInstitutionID);
		IList<IMSInstitutionDepart> SelectFKByFK_IMS_InstitutionDepart_IMS_InstitutionFROMIMS_InstitutionDepart(int iMSInstitutionID);
		IList<IMSInstitutionKnowNode> SelectFKByFK_IMS_InstitutionKnowNode_IMS_InstitutionFROMIMS_InstitutionKnowNode(int iMSInstitutionID);
		/// <summary>
		/// A link row can hold an institution in either the One or the Two position. This method
		/// and the next must both be called to gather every link of one institution.
		/// </summary>
		IList<IMSInstitutionsLinked> SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOneFROMIMS_InstitutionsLinked(int iMSInstitutionID);
		IList<IMSInstitutionsLinked> SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwoFROMIMS_InstitutionsLinked(int iMSInstitutionID);
	}
}
