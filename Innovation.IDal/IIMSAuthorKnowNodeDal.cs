/*
 * Declares data access for IMSAuthorKnowNode rows, each weighting one author against one knowledge
 * node. It has no empty base interface.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Innovation.Model;

namespace Innovation.IDal
{
	/// <summary>
	/// IMSAuthorKnowNodeDal 数据访问接口
	/// </summary>
	public interface IIMSAuthorKnowNodeDal
	{
		int Create_IMSAuthorKnowNodeInsert(IMSAuthorKnowNode _IMSAuthorKnowNode);
		int Create_IMSAuthorKnowNodeInsert(SqlTransaction transaction, IMSAuthorKnowNode _IMSAuthorKnowNode);
		int Create_IMSAuthorKnowNodeUpdate(IMSAuthorKnowNode _IMSAuthorKnowNode);
		int Create_IMSAuthorKnowNodeUpdate(SqlTransaction transaction, IMSAuthorKnowNode _IMSAuthorKnowNode);
		int Create_IMSAuthorKnowNodeDelete(int IMS_AuthorKnowNodeID);
		int Create_IMSAuthorKnowNodeDelete(SqlTransaction transaction, int IMS_AuthorKnowNodeID);
		IMSAuthorKnowNode Populate_IMSAuthorKnowNode_FromDr(DataRow row);
		IMSAuthorKnowNode Get_IMSAuthorKnowNode(int iMS_AuthorKnowNodeID);
		DataSet Get_IMSAuthorKnowNodeAll();
		DataSet Get_IMSAuthorKnowNodesByStart(int nStart);
		DataSet Get_IMSAuthorKnowNodesByStart(int nStart, int nCount);
		/// <summary>
		/// Takes the row's IMSAuthorID and returns its Author. The opposite direction, all nodes of
		/// one author, is declared on IAuthorDal.
		/// </summary>
		Author SelectFKByFK_IMS_AuthorKnowNode_AuthorFROMAuthor(int iMSAuthorID);
	}
}
