/*
 * Declares data access for ReferenceArticleType records, with no empty base interface.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// ReferenceArticleTypeDal 数据访问接口
	/// </summary>
	public interface IReferenceArticleTypeDal
	{
		int Create_ReferenceArticleTypeInsert(ReferenceArticleType _ReferenceArticleType);
		int Create_ReferenceArticleTypeInsert(SqlTransaction transaction, ReferenceArticleType _ReferenceArticleType);
		int Create_ReferenceArticleTypeUpdate(ReferenceArticleType _ReferenceArticleType);
		int Create_ReferenceArticleTypeUpdate(SqlTransaction transaction, ReferenceArticleType _ReferenceArticleType);
		/// <summary>
		/// Deletion works by RATId. The reference rows that use that type can be listed first
		/// through the last method of this interface.
		/// </summary>
		int Create_ReferenceArticleTypeDelete(int RATId);
		int Create_ReferenceArticleTypeDelete(SqlTransaction transaction, int RATId);
		ReferenceArticleType Populate_ReferenceArticleType_FromDr(DataRow row);
		ReferenceArticleType Get_ReferenceArticleType(int rATId);
		DataSet Get_ReferenceArticleTypeAll();
		DataSet Get_ReferenceArticleTypesByStart(int nStart);
		DataSet Get_ReferenceArticleTypesByStart(int nStart, int nCount);
		/// <summary>
		/// Returns every ReferenceArticle whose type key equals rATId.
		/// </summary>
		IList<ReferenceArticle> SelectFKByFK_ReferenceArticle_R_ReferenceArticleTypeFROMReferenceArticle(int rATId);
	}
}
