/*
 * Maps rows of table IMS_InstitutionKnowNode to and from IMSInstitutionKnowNode objects in SQL
 * Server. Every insert, update and delete goes through the one stored procedure
 * CreateUpdateDelete_IMS_InstitutionKnowNode, and @DataAction picks the operation. Each write has
 * a second overload that runs inside a SqlTransaction the caller passes in, instead of on the
 * shared Innovation.Dal.Conn.SqlConn connection. Reads use text queries, or a second stored
 * procedure for the parent institution, and return either a raw DataSet or an entity filled by
 * Populate_IMSInstitutionKnowNode_FromDr. The class has no fields, so calls share no state and can
 * be made in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Innovation.Common;
using Innovation.Model;
using Innovation.IDal;

namespace Innovation.Dal
{
	/// <summary>
	/// Data access object behind both IIMSInstitutionKnowNodeDal and
	/// IIMSInstitutionKnowNodeDalBase. Each call builds its own parameters and hands them to
	/// SqlHelper.
	/// </summary>
	public class IMSInstitutionKnowNodeDal : Innovation.IDal.IIMSInstitutionKnowNodeDal, Innovation.IDal.IIMSInstitutionKnowNodeDalBase
	{
			public IMSInstitutionKnowNodeDal()
		{
		}
		#region Create InsertUpdateDelete Create_IMSInstitutionKnowNodeInsert,Create_IMSInstitutionKnowNodeUpdate,Create_IMSInstitutionKnowNodeDelete
		
		/// <summary>
		/// 插入行记录到表 IMS_InstitutionKnowNode 
		/// </summary>
		/// <param name="_IMSInstitutionKnowNode">增加该_IMSInstitutionKnowNode的实体对象</param>
		/// <returns>该增加条目在表IMS_InstitutionKnowNode中的IMS_InstitutionKnowNodeID</returns>
		public int Create_IMSInstitutionKnowNodeInsert(IMSInstitutionKnowNode _IMSInstitutionKnowNode)
		{
			// All six write methods name this same procedure. Only the @DataAction value, taken
			// from EnumDataAction, tells it whether to insert, update or delete.
			string spName = "CreateUpdateDelete_IMS_InstitutionKnowNode";
			SqlParameter[] spParams = {
			                          	new SqlParameter("@DataAction", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionKnowNodeID", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionId", SqlDbType.Int),
			                          	new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeWeight", SqlDbType.Float)
			                          };
			// The insert still sends the entity's IMSInstitutionKnowNodeID along with the five
			// data columns, so the parameter list is the same for insert and update.
			spParams[0].Value = (int)EnumDataAction.Insert;
			spParams[1].Value = _IMSInstitutionKnowNode.IMSInstitutionKnowNodeID;
			spParams[2].Value = _IMSInstitutionKnowNode.IMSInstitutionId;
			spParams[3].Value = _IMSInstitutionKnowNode.IMSKnowTreeName;
			spParams[4].Value = _IMSInstitutionKnowNode.IMSKnowNodeSerial;
			spParams[5].Value = _IMSInstitutionKnowNode.IMSKnowNodeName;
			spParams[6].Value = _IMSInstitutionKnowNode.IMSKnowNodeWeight;
			// The new ID comes from the first column of the first row the procedure returns. That
			// value must arrive as a boxed int, because the (int) cast throws on null or on any
			// other type.
			return (int)(SqlHelper.ExecuteScalar(Innovation.Dal.Conn.SqlConn, CommandType.StoredProcedure, spName, spParams));
		}
				
		/// <summary>
		/// 插入行记录到表 IMS_InstitutionKnowNode 
		/// </summary>
		/// <param name="transaction">事务的对象</param>
		/// <param name="_IMSInstitutionKnowNode">增加该_IMSInstitutionKnowNode的实体对象</param>
		/// <returns>该增加条目在表IMS_InstitutionKnowNode中的IMS_InstitutionKnowNodeID</returns>
		public int Create_IMSInstitutionKnowNodeInsert(SqlTransaction transaction,IMSInstitutionKnowNode _IMSInstitutionKnowNode)
		{
			string spName = "CreateUpdateDelete_IMS_InstitutionKnowNode";
			SqlParameter[] spParams = {
			                          	new SqlParameter("@DataAction", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionKnowNodeID", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionId", SqlDbType.Int),
			                          	new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeWeight", SqlDbType.Float)
			                          };
			// Same values as the overload above. They are built the same way so the procedure sees
			// identical input whether or not a transaction is used.
			spParams[0].Value = (int)EnumDataAction.Insert;
			spParams[1].Value = _IMSInstitutionKnowNode.IMSInstitutionKnowNodeID;
			spParams[2].Value = _IMSInstitutionKnowNode.IMSInstitutionId;
			spParams[3].Value = _IMSInstitutionKnowNode.IMSKnowTreeName;
			spParams[4].Value = _IMSInstitutionKnowNode.IMSKnowNodeSerial;
			spParams[5].Value = _IMSInstitutionKnowNode.IMSKnowNodeName;
			spParams[6].Value = _IMSInstitutionKnowNode.IMSKnowNodeWeight;
			// Runs on the transaction's own connection, so the caller owns commit and rollback. An
			// exception here leaves the transaction open for the caller to roll back.
			return (int)(SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, spName, spParams));
		}
		
		/// <summary>
		/// 更新表 IMS_InstitutionKnowNode 
		/// </summary>
		/// <param name="_IMSInstitutionKnowNode">改变该_IMSInstitutionKnowNode的实体对象</param>
		/// <returns>返回所影响的表IMS_InstitutionKnowNode的行数, 若为0则没有影响</returns>
		public int Create_IMSInstitutionKnowNodeUpdate(IMSInstitutionKnowNode _IMSInstitutionKnowNode)
		{
			string spName = "CreateUpdateDelete_IMS_InstitutionKnowNode";
			SqlParameter[] spParams = {
			                          	new SqlParameter("@DataAction", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionKnowNodeID", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionId", SqlDbType.Int),
			                          	new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeWeight", SqlDbType.Float)
			                          };
			// The update sends all six entity values, so properties left at their defaults on the
			// object are sent too, not skipped.
			spParams[0].Value = (int)EnumDataAction.Update;
			spParams[1].Value = _IMSInstitutionKnowNode.IMSInstitutionKnowNodeID;
			spParams[2].Value = _IMSInstitutionKnowNode.IMSInstitutionId;
			spParams[3].Value = _IMSInstitutionKnowNode.IMSKnowTreeName;
			spParams[4].Value = _IMSInstitutionKnowNode.IMSKnowNodeSerial;
			spParams[5].Value = _IMSInstitutionKnowNode.IMSKnowNodeName;
			spParams[6].Value = _IMSInstitutionKnowNode.IMSKnowNodeWeight;
			// The row count comes from ExecuteNonQuery. As the summary says, 0 means no row was
			// changed, for example when no row has the given ID.
			return SqlHelper.ExecuteNonQuery(Innovation.Dal.Conn.SqlConn, CommandType.StoredProcedure, spName, spParams);
		}
				
		/// <summary>
		/// 更新表 IMS_InstitutionKnowNode 
		/// </summary>
		/// <param name="transaction">事务的对象</param>
		/// <param name="_IMSInstitutionKnowNode">改变该_IMSInstitutionKnowNode的实体对象</param>
		/// <returns>返回所影响的表IMS_InstitutionKnowNode的行数, 若为0则没有影响</returns>
		public int Create_IMSInstitutionKnowNodeUpdate(SqlTransaction transaction,IMSInstitutionKnowNode _IMSInstitutionKnowNode)
		{
			string spName = "CreateUpdateDelete_IMS_InstitutionKnowNode";
			SqlParameter[] spParams = {
			                          	new SqlParameter("@DataAction", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionKnowNodeID", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionId", SqlDbType.Int),
			                          	new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeName", SqlDbType.VarChar),
			                          	new SqlParameter("@IMS_KnowNodeWeight", SqlDbType.Float)
			                          };
			// Transactional twin of the update above, with the same parameter order and the same
			// DataAction.
			spParams[0].Value = (int)EnumDataAction.Update;
			spParams[1].Value = _IMSInstitutionKnowNode.IMSInstitutionKnowNodeID;
			spParams[2].Value = _IMSInstitutionKnowNode.IMSInstitutionId;
			spParams[3].Value = _IMSInstitutionKnowNode.IMSKnowTreeName;
			spParams[4].Value = _IMSInstitutionKnowNode.IMSKnowNodeSerial;
			spParams[5].Value = _IMSInstitutionKnowNode.IMSKnowNodeName;
			spParams[6].Value = _IMSInstitutionKnowNode.IMSKnowNodeWeight;
			return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, spName, spParams);
		}
		
		/// <summary>
		/// 删除表 IMS_InstitutionKnowNode 的记录
		/// </summary>
		/// <param name="IMS_InstitutionKnowNodeID">删除表IMS_InstitutionKnowNode记录的IMS_InstitutionKnowNodeID</param>
		/// <returns>返回所影响的表IMS_InstitutionKnowNode的行数, 若为0则没有影响</returns>
		public int Create_IMSInstitutionKnowNodeDelete(int IMS_InstitutionKnowNodeID)
		{
			string spName = "CreateUpdateDelete_IMS_InstitutionKnowNode";
			// Delete sends only @DataAction and the ID. The procedure's other five parameters must
			// have defaults, or SQL Server rejects the call.
			SqlParameter[] spParams = {
			                          	new SqlParameter("@DataAction", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionKnowNodeID", SqlDbType.Int)
			                          };
			spParams[0].Value = (int)EnumDataAction.Delete;
			spParams[1].Value = IMS_InstitutionKnowNodeID;
			return SqlHelper.ExecuteNonQuery(Innovation.Dal.Conn.SqlConn, CommandType.StoredProcedure, spName, spParams);
		}
				
		/// <summary>
		/// 删除表 IMS_InstitutionKnowNode 的记录
		/// </summary>
		/// <param name="transaction">事务的对像</param>		
		/// <param name="IMS_InstitutionKnowNodeID">删除表IMS_InstitutionKnowNode记录的IMS_InstitutionKnowNodeID</param>
		/// <returns>返回所影响的表IMS_InstitutionKnowNode的行数, 若为0则没有影响</returns>
		public int Create_IMSInstitutionKnowNodeDelete(SqlTransaction transaction,int IMS_InstitutionKnowNodeID)
		{
			string spName = "CreateUpdateDelete_IMS_InstitutionKnowNode";
			SqlParameter[] spParams = {
			                          	new SqlParameter("@DataAction", SqlDbType.Int),
			                          	new SqlParameter("@IMS_InstitutionKnowNodeID", SqlDbType.Int)
			                          };
			// Transactional delete. Changes stay uncommitted until the caller commits the
			// transaction passed in.
			spParams[0].Value = (int)EnumDataAction.Delete;
			spParams[1].Value = IMS_InstitutionKnowNodeID;
			return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, spName, spParams);
		}
		
		#endregion

		#region Entity Get Get_IMSInstitutionKnowNode, Populate_IMSInstitutionKnowNode_FromDr
		/// <summary>
		/// DataRow 类型到 实体类 IMSInstitutionKnowNode 的映射
		/// </summary>
		/// <param name="row">表IMS_InstitutionKnowNode相应的DataRow</param>
		
		public IMSInstitutionKnowNode Populate_IMSInstitutionKnowNode_FromDr(DataRow row)
		{
			// A null row gives null rather than an empty entity, so callers can tell "no row"
			// apart from a row whose fields are all defaults.
			IMSInstitutionKnowNode _IMSInstitutionKnowNode = new IMSInstitutionKnowNode();
			if (row != null)
			{
				// Convert.ToInt32 throws on DBNull, so both ID columns must be non-null. The
				// string columns below turn DBNull into an empty string through ToString.
				_IMSInstitutionKnowNode.IMSInstitutionKnowNodeID=Convert.ToInt32(row["IMS_InstitutionKnowNodeID"]);
				_IMSInstitutionKnowNode.IMSInstitutionId=Convert.ToInt32(row["IMS_InstitutionId"]);
				_IMSInstitutionKnowNode.IMSKnowTreeName=row["IMS_KnowTreeName"].ToString();
				_IMSInstitutionKnowNode.IMSKnowNodeSerial=row["IMS_KnowNodeSerial"].ToString();
				_IMSInstitutionKnowNode.IMSKnowNodeName=row["IMS_KnowNodeName"].ToString();
				// The Float column arrives as a double. DBNull here throws just as the integer
				// columns do.
				_IMSInstitutionKnowNode.IMSKnowNodeWeight=Convert.ToDouble(row["IMS_KnowNodeWeight"]);
				
			}
			else
				return null;
			return _IMSInstitutionKnowNode;
		}
		
		/// <summary>
		/// 读取表 IMS_InstitutionKnowNode 中的详细信息
		/// </summary>
		/// <param name="iMS_InstitutionKnowNodeID">所获取的IMS_InstitutionKnowNodeID</param>		
		/// <returns>返回一个实体类IMSInstitutionKnowNode</returns>
		public IMSInstitutionKnowNode Get_IMSInstitutionKnowNode(int iMS_InstitutionKnowNodeID)
		{
			SqlParameter[] indexParam =
			{
			new SqlParameter("@IMS_InstitutionKnowNodeID",SqlDbType.Int)
			};
			indexParam[0].Value = iMS_InstitutionKnowNodeID;
			// The ID is passed as a parameter, not pasted into the SQL text.
			string sql = "select * from IMS_InstitutionKnowNode where IMS_InstitutionKnowNodeID=@IMS_InstitutionKnowNodeID";
			DataSet ds = SqlHelper.ExecuteDataset(Innovation.Dal.Conn.SqlConn, CommandType.Text,sql, indexParam);
			if(ds.Tables.Count<1)
			{
				ds.Dispose();
				return null;
			}
			// Only the first row is mapped. If no row matches the ID, the method returns null.
			if(ds.Tables[0].Rows.Count>=1)
			{
				return Populate_IMSInstitutionKnowNode_FromDr(ds.Tables[0].Rows[0]);
			}
			return null;
		}
		
		/// <summary>
		/// 读取表 IMS_InstitutionKnowNode 中的所有信息
		/// </summary>
		/// <returns>表 IMS_InstitutionKnowNode 中的所有信息</returns>
		public DataSet Get_IMSInstitutionKnowNodeAll()
		{
			// Reads the whole table with no filter or order, returned as one DataSet.
			string sql = "select * from IMS_InstitutionKnowNode";
			return SqlHelper.ExecuteDataset(Innovation.Dal.Conn.SqlConn, CommandType.Text,sql);
		}
		
		public DataSet Get_IMSInstitutionKnowNodesByStart(int nStart)
		{
			// Skips the nStart lowest IDs and returns every remaining row. With IDs 5, 8, 9, 12
			// and 20 and nStart = 3, it returns 12 and 20. nStart = 0 returns all rows. There is
			// no outer ORDER BY, so the server decides the order of the returned rows.
			string sql = "Select *  from IMS_InstitutionKnowNode as temp where temp.IMS_InstitutionKnowNodeID not in (select top " + nStart + " IMS_InstitutionKnowNodeID from IMS_InstitutionKnowNode order by IMS_InstitutionKnowNodeID)";
			return SqlHelper.ExecuteDataset(Innovation.Dal.Conn.SqlConn, CommandType.Text,sql);
		}
		
		public DataSet Get_IMSInstitutionKnowNodesByStart(int nStart,int nCount)
		{
			// One page of nCount rows after skipping nStart rows. For example, nStart = 20 and
			// nCount = 10 gives the 21st to 30th rows in ID order. nCount
			// = 0 yields an empty table.
			string sql = "Select top " + nCount + " *  from IMS_InstitutionKnowNode as temp where temp.IMS_InstitutionKnowNodeID not in (select top " + nStart + " IMS_InstitutionKnowNodeID from IMS_InstitutionKnowNode order by IMS_InstitutionKnowNodeID) order by IMS_InstitutionKnowNodeID";
			return SqlHelper.ExecuteDataset(Innovation.Dal.Conn.SqlConn, CommandType.Text,sql);
		}
		
		#endregion

		#region foreinKey Get SelectFKByFK_IMS_InstitutionKnowNode_IMS_InstitutionFROMIMS_Institution
		/// <summary>
		/// 根据IMS_InstitutionId读取表 IMS_Institution 的记录
		/// </summary>
		/// <param name="iMSInstitutionId">作为查询的IMS_InstitutionId</param>
		/// <returns>该查询IMS_InstitutionId的IMS_Institution</returns>
		public IMSInstitution SelectFKByFK_IMS_InstitutionKnowNode_IMS_InstitutionFROMIMS_Institution(int iMSInstitutionId)
		{
			// Reads the parent IMS_Institution row for one institution ID through its own stored
			// procedure, not through a text query.
			string spName = "SelectFKByFK_IMS_InstitutionKnowNode_IMS_Institution";
			SqlParameter[] spParams = {
			                          	new SqlParameter("@IMS_InstitutionId", SqlDbType.Int)
			                          };
			spParams[0].Value = iMSInstitutionId;
			DataSet ds = SqlHelper.ExecuteDataset(Innovation.Dal.Conn.SqlConn, CommandType.StoredProcedure, spName, spParams);
			// A result with no tables at all gives null.
			if(ds.Tables.Count<1)
			{
				ds.Dispose();
				return null;
			}
			// Exactly one row is required. Zero rows or several rows both give null, so a
			// duplicate parent row reads the same as a missing one.
			if(ds.Tables[0].Rows.Count==1)
			{
				IMSInstitution _IMSInstitution = new IMSInstitution();
			
				if (ds.Tables[0].Rows[0] != null)
				{	
					// Six institution columns are mapped by hand here, because the Populate method
					// above only handles knowledge-node rows. A DBNull IMS_InstitutionID throws in
					// Convert.ToInt32, while the text columns become empty strings.
					_IMSInstitution.IMSInstitutionID=Convert.ToInt32(ds.Tables[0].Rows[0]["IMS_InstitutionID"]);
					_IMSInstitution.IMSInstitutionName=ds.Tables[0].Rows[0]["IMS_InstitutionName"].ToString();
					_IMSInstitution.IMSInstitutionType=ds.Tables[0].Rows[0]["IMS_InstitutionType"].ToString();
					_IMSInstitution.IMSInstitutionAdr=ds.Tables[0].Rows[0]["IMS_InstitutionAdr"].ToString();
					_IMSInstitution.IMSInstitutionPost=ds.Tables[0].Rows[0]["IMS_InstitutionPost"].ToString();
					_IMSInstitution.IMSInstitutionTel=ds.Tables[0].Rows[0]["IMS_InstitutionTel"].ToString();
				}
				else
					return null;
				return _IMSInstitution;
			}
			else
				return null;
		}
				

		#endregion
	}
}
