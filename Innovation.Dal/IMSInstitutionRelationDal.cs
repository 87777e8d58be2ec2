/*
 * Maps rows of the IMS_InstitutionRelation table to and from IMSInstitutionRelation models through
 * SqlHelper. Insert, update and delete all call one stored procedure and pick the action with the
 * @DataAction value. Each of them has a plain form that runs on Conn.SqlConn and a form that runs
 * on a SqlTransaction the caller supplies. Reads use inline SELECT text: a lookup by key passes
 * its first row to Populate_IMSInstitutionRelation_FromDr, and the full and paged listings return
 * the raw DataSet. One more lookup calls a stored procedure and builds an IMSInstitutionsLinked
 * model from every row it returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Innovation.Common;
using Innovation.Model;
using Innovation.IDal;

namespace Innovation.Dal
{
	/// <summary>
	/// IMSInstitutionRelationDal  数据库访问业务类，负责对数据库中IMS_InstitutionRelation表进行操作
	/// </summary>
	public class IMSInstitutionRelationDal : IIMSInstitutionRelationDal, IIMSInstitutionRelationDalBase
	{
		/// <summary>
		///IMSInstitutionRelationDal  构造函数
		/// </summary>
		public IMSInstitutionRelationDal()
		{
		}
		/// <summary>
		///数据插入IMSInstitutionRelation处理函数.
		/// </summary>
		/// <param name="_IMSInstitutionRelation">待插入的IMSInstitutionRelation模型实例</param>
		/// <returns>操作是否成功</returns>
		public int Create_IMSInstitutionRelationInsert(IMSInstitutionRelation _IMSInstitutionRelation)
		{	
			// All six write methods share this procedure name, and the procedure tells the
			// operations apart only by @DataAction, so the parameter names here must match its
			// signature.
			string CommandText = "CreateUpdateDelete_IMS_InstitutionRelation";
			
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationName", SqlDbType.VarChar)};
			// Parameters are filled by index, so the array order above and these indexes must stay
			// aligned; adding a parameter means adding it in both places.
			parameters[0].Value = (int)EnumDataAction.Insert;
								parameters[1].Value = _IMSInstitutionRelation.IMSInstitutionRelationID;
					parameters[2].Value = _IMSInstitutionRelation.IMSInstitutionRelationName;
			
			// ExecuteScalar returns the first column of the first row the procedure selects, and
			// the (int) cast unboxes it, so that value must be a boxed int; a null result or any
			// other numeric type makes the cast throw instead of returning.
			return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		/// Builds the same call as the overload above, but SqlHelper runs it on the given
		/// transaction, so the insert commits or rolls back with the caller's other work; the
		/// caller still owns the transaction and must commit or roll it back.
		/// </summary>
		public int Create_IMSInstitutionRelationInsert(SqlTransaction transaction, IMSInstitutionRelation _IMSInstitutionRelation)
		{	
			string CommandText = "CreateUpdateDelete_IMS_InstitutionRelation";
			
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationName", SqlDbType.VarChar)};
			parameters[0].Value = (int)EnumDataAction.Insert;
									parameters[1].Value = _IMSInstitutionRelation.IMSInstitutionRelationID;
							parameters[2].Value = _IMSInstitutionRelation.IMSInstitutionRelationName;
			
			// The same unboxing rule applies here: a non-int or null scalar throws, and the
			// caller's transaction is left open for the caller to handle.
			return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		///IMSInstitutionRelation表更新操作函数
		/// </summary>
		/// <param name="_IMSInstitutionRelation">待更新的IMSInstitutionRelation模型实例</param>
		/// <returns>操作是否成功，如果ok返回1，没有返回0</returns>
		public int Create_IMSInstitutionRelationUpdate(IMSInstitutionRelation _IMSInstitutionRelation)
		{
			string CommandText = "CreateUpdateDelete_IMS_InstitutionRelation";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationName", SqlDbType.VarChar)};
			// Update sends the same three values as insert; only the @DataAction value differs,
			// and the model's ID is what the procedure receives as the key.
			parameters[0].Value = (int)EnumDataAction.Update;
					parameters[1].Value = _IMSInstitutionRelation.IMSInstitutionRelationID;
					parameters[2].Value = _IMSInstitutionRelation.IMSInstitutionRelationName;
				
			// Returns the count that ExecuteNonQuery reports for the procedure, which the caller
			// reads as success or failure.
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		/// Transactional form of the update; it sends the same parameters and returns the same
		/// count, and it takes part in the caller's transaction.
		/// </summary>
		public int Create_IMSInstitutionRelationUpdate(SqlTransaction transaction, IMSInstitutionRelation _IMSInstitutionRelation)
		{
			string CommandText = "CreateUpdateDelete_IMS_InstitutionRelation";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationName", SqlDbType.VarChar)};
			parameters[0].Value = (int)EnumDataAction.Update;
					parameters[1].Value = _IMSInstitutionRelation.IMSInstitutionRelationID;
					parameters[2].Value = _IMSInstitutionRelation.IMSInstitutionRelationName;
				
			return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		///IMSInstitutionRelation表删除操作函数
		/// </summary>
		/// <param name="IMS_InstitutionRelationID">待删除的主键值IMS_InstitutionRelationID</param>
		/// <returns>操作是否成功，如果ok返回1，没有返回0</returns>
		public int Create_IMSInstitutionRelationDelete(int IMS_InstitutionRelationID)
		{
			string CommandText = "CreateUpdateDelete_IMS_InstitutionRelation";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int)};
			// Delete needs only the key, so the array holds two parameters instead of three and
			// the name is not sent.
			parameters[0].Value = (int)EnumDataAction.Delete;
				parameters[1].Value = IMS_InstitutionRelationID;
				
			// The result is the count ExecuteNonQuery reports; a key that matches nothing does not
			// raise an error here.
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		/// Transactional form of the delete, with the same two parameters and the same returned
		/// count.
		/// </summary>
		public int Create_IMSInstitutionRelationDelete(SqlTransaction transaction, int IMS_InstitutionRelationID)
		{
			string CommandText = "CreateUpdateDelete_IMS_InstitutionRelation";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int)};
			parameters[0].Value = (int)EnumDataAction.Delete;
				parameters[1].Value = IMS_InstitutionRelationID;
				
			return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, CommandText, parameters);
		}
		
		/// <summary>
		///表IMSInstitutionRelation的IMSInstitutionRelation模型实例填充函数
		/// </summary>
		/// <param name="row">数据行实例</param>
		/// <returns>IMSInstitutionRelation模型实例</returns>
		
		public IMSInstitutionRelation Populate_IMSInstitutionRelation_FromDr(DataRow row){
			// The model is created before the null check, but for a null row it is discarded and
			// null is returned.
			IMSInstitutionRelation _IMSInstitutionRelation = new IMSInstitutionRelation();
		
					
		if (row != null) {



						
			// Convert.ToInt32 throws on DBNull, so a row whose key is null cannot be mapped, while
			// the name column goes through ToString and becomes an empty string when it holds
			// DBNull.
			_IMSInstitutionRelation.IMSInstitutionRelationID = Convert.ToInt32(row["IMS_InstitutionRelationID"]);

			_IMSInstitutionRelation.IMSInstitutionRelationName = row["IMS_InstitutionRelationName"].ToString();




		}else{
			return null;
		}
			return _IMSInstitutionRelation;
		}
		
		/// <summary>
		///IMS_InstitutionRelation表 主键数据获取IMSInstitutionRelation模型实例的函数
		/// </summary>
		/// <param name="iMS_InstitutionRelationID">主键条件值</param>
		/// <returns>IMSInstitutionRelation模型实例</returns>
		
		public IMSInstitutionRelation Get_IMSInstitutionRelation(int iMS_InstitutionRelationID){
			// The key travels as a typed parameter, so the SELECT text below stays fixed for every
			// call.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int)					};
						parameters[0].Value = iMS_InstitutionRelationID;
			
			String sql = "select * from IMS_InstitutionRelation where IMS_InstitutionRelationID=@IMS_InstitutionRelationID";
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql,parameters);
			// When the result holds no table at all, the DataSet is disposed and null is returned.
			if(ds.Tables.Count<1){
			   ds.Dispose();
			   return null;
			}
			// Only the first row is mapped. A key that matches nothing returns null, so callers
			// must check for null rather than expect an exception.
			if(ds.Tables[0].Rows.Count>=1)
			{
			   return Populate_IMSInstitutionRelation_FromDr(ds.Tables[0].Rows[0]);			
			}else{
				return null;
			}
		}
		
		
		
		/// <summary>
		///IMS_InstitutionRelation表检索所有数据的函数
		/// </summary>
		/// <returns>存储IMS_InstitutionRelation表数据的数据集实例</returns>
		public DataSet Get_IMSInstitutionRelationAll() {
			//构造检索所有IMSInstitutionRelation数据的查询字符串
			String sql = "select * from IMS_InstitutionRelation";
			//查询返回DataSet数据集实例
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}
		
		/// <summary>
		///IMS_InstitutionRelation表检索从nStart开始索引数据开始的所有数据的函数
		/// </summary>
		/// <param name="nStart">起始索引</param>
		/// <returns>存储IMS_InstitutionRelation表数据的数据集实例</returns>
		public DataSet Get_IMSInstitutionRelationsByStart(int nStart) {
			//构造检索IMS_InstitutionRelation表所有的数据的查询字符串

			String sql = "Select *  from IMS_InstitutionRelation as temp" +
						" where temp.IMS_InstitutionRelationID not in" +
						" (select top " + nStart.ToString() + " IMS_InstitutionRelationID from IMS_InstitutionRelation order by IMS_InstitutionRelationID)";
			//查询返回DataSet数据集实例
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}			
		
		/// <summary>
		///IMS_InstitutionRelation表检索从nStart开始索引数据开始的所有数据的函数
		/// </summary>
		/// <param name="nStart">起始索引</param>
		/// <param name="nCount"> n</param>
		/// <returns>存储IMS_InstitutionRelation表数据的数据集实例</returns>
		public DataSet Get_IMSInstitutionRelationsByStart(int nStart, int nCount) {
			//构造检索IMS_InstitutionRelation表所有的数据的查询字符串
			String sql = "Select top "+nCount+" *  from IMS_InstitutionRelation as temp" +
						" where temp.IMS_InstitutionRelationID not in" +
						" (select top " + nStart.ToString() + " IMS_InstitutionRelationID from IMS_InstitutionRelation order by IMS_InstitutionRelationID) order by IMS_InstitutionRelationID";
			//查询返回DataSet数据集实例
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}
		#region 外键检索
					


		/// <summary>
		///表IMSInstitutionRelation关于 FK_IMS_InstitutionsLinked_IMS_InstitutionRelation 的IMSInstitutionsLinked模型实例填充函数
		/// </summary>
		/// <param name="iMSInstitutionRelationID">外键条件值</param>
		/// <returns>IMSInstitutionsLinked模型实例</returns>
		
		public IList<Innovation.Model.IMSInstitutionsLinked> SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelationFROMIMS_InstitutionsLinked(int iMSInstitutionRelationID){
			// The relation ID is the filter value the stored procedure receives under the same
			// parameter name.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@IMS_InstitutionRelationID", SqlDbType.Int)					};
						parameters[0].Value = iMSInstitutionRelationID;
			
			string CommandText = "SelectPKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelation";
			// The procedure is expected to return the IMS_InstitutionsLinked columns read below; a
			// missing column makes the DataRow indexer throw.
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure,CommandText,parameters);
			// An empty result with no table gives null, and so does a table with no rows further
			// down, so callers get null rather than an empty list when nothing matches.
			if(ds.Tables.Count<1){
			   ds.Dispose();
			   return null;
			}
			if(ds.Tables[0].Rows.Count>=1)
			{ 
				IList<Innovation.Model.IMSInstitutionsLinked> listIMSInstitutionsLinked=new List<Innovation.Model.IMSInstitutionsLinked>();
				// Every returned row becomes one model, in the order the procedure returns the
				// rows.
				foreach (DataRow row in ds.Tables[0].Rows) {
						Innovation.Model.IMSInstitutionsLinked imsInstitutionsLinked = new Innovation.Model.IMSInstitutionsLinked();

					// The four ID columns go through Convert.ToInt32, so a DBNull in any of them
					// throws and stops the whole list from being built.
					imsInstitutionsLinked.IMSInstitutionsLinkedID = Convert.ToInt32(row["IMS_InstitutionsLinkedID"]);

					imsInstitutionsLinked.IMSInstitutionOneID = Convert.ToInt32(row["IMS_InstitutionOneID"]);

					imsInstitutionsLinked.IMSInstitutionTwoID = Convert.ToInt32(row["IMS_InstitutionTwoID"]);

					imsInstitutionsLinked.IMSOrganizationRelationID = Convert.ToInt32(row["IMS_OrganizationRelationID"]);

					imsInstitutionsLinked.IMSOrganizationsLinkedWeight = Convert.ToDouble(row["IMS_OrganizationsLinkedWeight"]);

					// ToString turns a DBNull domain into an empty string rather than null.
					imsInstitutionsLinked.IMSOrganizationsDomain = row["IMS_OrganizationsDomain"].ToString();

					listIMSInstitutionsLinked.Add(imsInstitutionsLinked);
				}
				// The list is only created when at least one row exists, so a non-null result
				// always holds one or more items.
				return listIMSInstitutionsLinked;		
			}else{
				return null;
			}
		}
		#endregion






	}
}
