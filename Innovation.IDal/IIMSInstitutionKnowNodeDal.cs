/*
 * Declares data access for IMSInstitutionKnowNode records, shaped like the author knowledge-node
 * interface. It offers writes that can run in a transaction, reads, and a lookup of the parent
 * institution.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSInstitutionKnowNodeDal 的基础接口（成员都在 IIMSInstitutionKnowNodeDal 中声明）
	/// </summary>
	public interface IIMSInstitutionKnowNodeDalBase
	{
	}

	/// <summary>
	/// IMSInstitutionKnowNodeDal 数据访问接口
	/// </summary>
	public interface IIMSInstitutionKnowNodeDal : IIMSInstitutionKnowNodeDalBase
	{
		int Create_IMSInstitutionKnowNodeInsert(IMSInstitutionKnowNode _IMSInstitutionKnowNode);
		int Create_IMSInstitutionKnowNodeInsert(SqlTransaction transaction, IMSInstitutionKnowNode _IMSInstitutionKnowNode);
		int Create_IMSInstitutionKnowNodeUpdate(IMSInstitutionKnowNode _IMSInstitutionKnowNode);
		int Create_IMSInstitutionKnowNodeUpdate(SqlTransaction transaction, IMSInstitutionKnowNode _IMSInstitutionKnowNode);
		int Create_IMSInstitutionKnowNodeDelete(int IMS_InstitutionKnowNodeID);
		int Create_IMSInstitutionKnowNodeDelete(SqlTransaction transaction, int IMS_InstitutionKnowNodeID);
		/// <summary>
		/// Maps one DataRow to an entity. The Get_ methods return either one entity or a whole
		/// DataSet, so a caller holding a row from such a DataSet can turn it into an entity here.
		/// </summary>
		IMSInstitutionKnowNode Populate_IMSInstitutionKnowNode_FromDr(DataRow row);
		IMSInstitutionKnowNode Get_IMSInstitutionKnowNode(int iMS_InstitutionKnowNodeID);
		DataSet Get_IMSInstitutionKnowNodeAll();
		DataSet Get_IMSInstitutionKnowNodesByStart(int nStart);
		DataSet Get_IMSInstitutionKnowNodesByStart(int nStart, int nCount);
		/// <summary>
		/// Returns the institution that owns a knowledge-node row, keyed by iMSInstitutionId.
		/// </summary>
		IMSInstitution SelectFKByFK_IMS_InstitutionKnowNode_IMS_InstitutionFROMIMS_Institution(int iMSInstitutionId);
	}
}
