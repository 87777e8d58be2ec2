/*
 * Declares data access for IMSLibrayClassification records. It has the same write and read methods
 * as the other interfaces, but no foreign-key lookups and no empty base interface.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSLibrayClassificationDal 数据访问接口
	/// </summary>
	public interface IIMSLibrayClassificationDal
	{
		/// <summary>
		/// Insert and Update take the whole entity. Each has a SqlTransaction overload, so the
		/// change can be grouped with others and committed or rolled back together.
		/// </summary>
		int Create_IMSLibrayClassificationInsert(IMSLibrayClassification _IMSLibrayClassification);
		int Create_IMSLibrayClassificationInsert(SqlTransaction transaction, IMSLibrayClassification _IMSLibrayClassification);
		int Create_IMSLibrayClassificationUpdate(IMSLibrayClassification _IMSLibrayClassification);
		int Create_IMSLibrayClassificationUpdate(SqlTransaction transaction, IMSLibrayClassification _IMSLibrayClassification);
		int Create_IMSLibrayClassificationDelete(int IMS_LibrayClassificationID);
		int Create_IMSLibrayClassificationDelete(SqlTransaction transaction, int IMS_LibrayClassificationID);
		IMSLibrayClassification Populate_IMSLibrayClassification_FromDr(DataRow row);
		IMSLibrayClassification Get_IMSLibrayClassification(int iMS_LibrayClassificationID);
		DataSet Get_IMSLibrayClassificationAll();
		DataSet Get_IMSLibrayClassificationsByStart(int nStart);
		DataSet Get_IMSLibrayClassificationsByStart(int nStart, int nCount);
	}
}
