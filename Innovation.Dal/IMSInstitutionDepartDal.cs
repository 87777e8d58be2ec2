/*
 * Reads and writes the IMS_InstitutionDepart table. Insert, update and delete all call one stored
 * procedure, and the @DataAction code picks the operation. Each of them has an overload that takes
 * a SqlTransaction, which runs the call inside the caller's transaction instead of on
 * Conn.SqlConn. Reads use text SQL and return DataSets, or map a single row through
 * Populate_IMSInstitutionDepart_FromDr. The final method loads the parent institution through a
 * separate stored procedure and maps its row inline.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Innovation.Common;
using Innovation.Dal;
using Innovation.Model;
using Innovation.IDal;

namespace Innovation.Dal
{
	/// <summary>
	/// IMSInstitutionDepartDalclass
	/// </summary>
	public  class IMSInstitutionDepartDal : IIMSInstitutionDepartDal, IIMSInstitutionDepartDalBase
	{
		/// <summary>
		/// default construct
		/// </summary>
		public IMSInstitutionDepartDal():base(){}
        /// <summary>
        /// 创建实体表插入数据
        /// </summary>
		public int Create_IMSInstitutionDepartInsert(IMSInstitutionDepart _IMSInstitutionDepart)
        {
            // Insert, update and delete share this procedure name. The integer in @DataAction is
            // what tells the procedure which branch to run.
            string procname = "CreateUpdateDelete_IMS_InstitutionDepart";
			SqlParameter[] parms = { 
									new SqlParameter("@DataAction", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionDepartID", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionID", SqlDbType.Int),
									new SqlParameter("@InstitutionDepartName", SqlDbType.VarChar)
									};
   			// Insert sends all four parameters, including the department ID, so the procedure
   			// decides how to use the key.
   			parms[0].Value = (int)EnumDataAction.Insert;
            parms[1].Value = _IMSInstitutionDepart.IMSInstitutionDepartID;
			parms[2].Value = _IMSInstitutionDepart.IMSInstitutionID; 
			parms[3].Value = _IMSInstitutionDepart.InstitutionDepartName;
			// The int cast needs the procedure to return a non-null integer in the first column of
			// its first row. A null or a value of another type makes the cast throw.
			return (int) SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, procname, parms);
        }
         /// <summary>
        /// 创建实体表插入数据
        /// </summary>
		public int Create_IMSInstitutionDepartInsert(SqlTransaction transaction,IMSInstitutionDepart _IMSInstitutionDepart)
        {
            string procname = "CreateUpdateDelete_IMS_InstitutionDepart";
			SqlParameter[] parms = { 
									new SqlParameter("@DataAction", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionDepartID", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionID", SqlDbType.Int),
									new SqlParameter("@InstitutionDepartName", SqlDbType.VarChar)
									};
   			// This overload matches the one above, except that it runs on the given transaction's
   			// connection, so its work commits or rolls back with the caller.
   			parms[0].Value = (int)EnumDataAction.Insert;
            parms[1].Value = _IMSInstitutionDepart.IMSInstitutionDepartID;
			parms[2].Value = _IMSInstitutionDepart.IMSInstitutionID; 
			parms[3].Value = _IMSInstitutionDepart.InstitutionDepartName;
			// The same int cast applies here, so the procedure must return a non-null integer
			// scalar inside the transaction too.
			return (int) SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, procname, parms);
        }

		/// <summary>
		/// Update IMS_InstitutionDepart
		/// </summary>
		public  int Create_IMSInstitutionDepartUpdate(IMSInstitutionDepart _IMSInstitutionDepart)
        {
            string procname = "CreateUpdateDelete_IMS_InstitutionDepart";
			SqlParameter[] parms = { 
									new SqlParameter("@DataAction", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionDepartID", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionID", SqlDbType.Int),
									new SqlParameter("@InstitutionDepartName", SqlDbType.VarChar)
									};
			// Update sends the same four parameters as insert, and only the action code differs.
			parms[0].Value = (int)EnumDataAction.Update;
			parms[1].Value = _IMSInstitutionDepart.IMSInstitutionDepartID;
			parms[2].Value = _IMSInstitutionDepart.IMSInstitutionID;
			parms[3].Value = _IMSInstitutionDepart.InstitutionDepartName;
			// Update returns ExecuteNonQuery's count rather than a scalar, so the caller gets the
			// number of rows affected, not an identifier.
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, procname, parms);
        }
         /// <summary>
        /// Update IMS_InstitutionDepart
        /// </summary>
		public  int Create_IMSInstitutionDepartUpdate(SqlTransaction transaction,IMSInstitutionDepart _IMSInstitutionDepart)
        {
            string procname = "CreateUpdateDelete_IMS_InstitutionDepart";
			SqlParameter[] parms = { 
									new SqlParameter("@DataAction", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionDepartID", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionID", SqlDbType.Int),
									new SqlParameter("@InstitutionDepartName", SqlDbType.VarChar)
									};
			// This is the transactional form of update, with identical parameters and a result
			// that is the affected-row count.
			parms[0].Value = (int)EnumDataAction.Update;
    		parms[1].Value = _IMSInstitutionDepart.IMSInstitutionDepartID;
			parms[2].Value = _IMSInstitutionDepart.IMSInstitutionID;
			parms[3].Value = _IMSInstitutionDepart.InstitutionDepartName;
			return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, procname, parms);
        }
		/// <summary>
		/// Delete IMS_InstitutionDepart
		/// </summary>
		public  int Create_IMSInstitutionDepartDelete(int IMS_InstitutionDepartID)
        {
            string procname = "CreateUpdateDelete_IMS_InstitutionDepart";
			SqlParameter[] parms = { 
									new SqlParameter("@DataAction", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionDepartID", SqlDbType.Int)
									};
			// Delete sends only the action code and the key. The department and institution
			// columns are not passed.
			parms[0].Value = (int)EnumDataAction.Delete;
			parms[1].Value = IMS_InstitutionDepartID;
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, procname, parms);
        }
         /// <summary>
        /// Delete IMS_InstitutionDepart
        /// </summary>
        public int Create_IMSInstitutionDepartDelete(SqlTransaction transaction,  int IMS_InstitutionDepartID)
        {
            string procname = "CreateUpdateDelete_IMS_InstitutionDepart";
			SqlParameter[] parms = { 
									new SqlParameter("@DataAction", SqlDbType.Int),
									new SqlParameter("@IMS_InstitutionDepartID", SqlDbType.Int)
									};
			// This is the transactional delete. Its result is the count from ExecuteNonQuery on
			// the caller's transaction.
			parms[0].Value = (int)EnumDataAction.Delete;
			parms[1].Value = IMS_InstitutionDepartID;
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, procname, parms);
        } 
		/// <summary>
		/// Filled the table IMS_InstitutionDepart object from databound row
		/// </summary>
		/// <returns>IMS_InstitutionDepart</returns>
		public  IMSInstitutionDepart Populate_IMSInstitutionDepart_FromDr(DataRow row)
		{
			IMSInstitutionDepart result = new IMSInstitutionDepart();
			// A null row gives back null instead of an empty object, so callers must check for
			// null.
			if(row != null) 
			{
				// Convert.ToInt32 throws InvalidCastException if either ID column holds DBNull. A
				// DBNull name becomes an empty string through ToString.
				result.IMSInstitutionDepartID = Convert.ToInt32(row["IMS_InstitutionDepartID"]);
				result.IMSInstitutionID = Convert.ToInt32(row["IMS_InstitutionID"]);
				result.InstitutionDepartName = row["InstitutionDepartName"].ToString();
			}
			else
			{
				return null;
			}
			return result;
		}										

		/// <summary>
        /// Get IMS_InstitutionDepart
		/// </summary>
        /// <returns>IMS_InstitutionDepart</returns>
        public IMSInstitutionDepart Get_IMSInstitutionDepart(int  iMS_InstitutionDepartID)
        {
			SqlParameter[] parms = { 
									new SqlParameter("@IMS_InstitutionDepartID", SqlDbType.Int)
									};
			parms[0].Value = iMS_InstitutionDepartID;
            // The key is passed as a parameter, not built into the SQL text.
            string sql = "select * from IMS_InstitutionDepart where IMS_InstitutionDepartID=@IMS_InstitutionDepartID";        
			DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql,parms);
			// When no table comes back, the DataSet is disposed and the result is null.
			if (!(ds.Tables.Count >= 1)) {
                ds.Dispose();
                return null;
            }
			// Only the first matching row is mapped, and an empty result gives null.
			if (ds.Tables[0].Rows.Count >= 1)
			{
				return Populate_IMSInstitutionDepart_FromDr(ds.Tables[0].Rows[0]);
			}else
			{
				return null;
			}
        }
		/// <summary>
		/// Get all records from the IMS_InstitutionDepart view
		/// </summary>
        /// <returns>records</returns>
        public  DataSet Get_IMSInstitutionDepartAll()
        {
            // Returns every row and column, with no ordering applied.
            string sql = "select * from " + "IMS_InstitutionDepart";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
        }
        /// <summary>
        /// Get the records from the IMS_InstitutionDepart view after the first nStart
        /// </summary>
        /// <returns>records</returns>
        public  DataSet Get_IMSInstitutionDepartsByStart(int nStart)
        {
            // The subquery takes the nStart lowest IDs, and the outer query returns every other
            // row. For example, nStart = 10 skips the ten smallest IDs. With nStart = 0, "top 0"
            // selects nothing, so all rows come back.
            string sql = "Select *  from IMS_InstitutionDepart as temp where temp.IMS_InstitutionDepartID not in (select top " + nStart + " IMS_InstitutionDepartID from IMS_InstitutionDepart order by IMS_InstitutionDepartID)";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
        }
		/// <summary>
		/// Get nCount records from the IMS_InstitutionDepart view after the first nStart
		/// </summary>
        /// <returns>records</returns>
        public  DataSet Get_IMSInstitutionDepartsByStart(int nStart,int nCount)
        {
			// This gives ID-ordered paging. With nStart = 20 and nCount = 10, the subquery
			// excludes IDs ranked 1–20 and "top 10" returns those ranked 21–30, which is page 3
			// with a page size of 10.
			string sql = "Select top " +nCount+ " *  from IMS_InstitutionDepart as temp where temp.IMS_InstitutionDepartID not in (select top " +nStart + " IMS_InstitutionDepartID from IMS_InstitutionDepart order by IMS_InstitutionDepartID) order by IMS_InstitutionDepartID";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
        }

#region 获得实体Model
			/// <summary>
			/// IMS_Institution 通过 IMS_InstitutionDepart_IMS_Institution FROM IMS_Institution
			/// </summary>
			/// <param name="iMSInstitutionID">iMSInstitutionID</param>
			/// <returns>IMS_InstitutionModel</returns>
			public IMSInstitution SelectFKByFK_IMS_InstitutionDepart_IMS_InstitutionFROMIMS_Institution(int iMSInstitutionID)
			{
				// Looks up the institution row by its ID through a stored procedure that is
				// separate from the department one.
				string procname = "SelectFKByFK_IMS_InstitutionDepart_IMS_Institution";
				SqlParameter[]parms = {new SqlParameter("@IMS_InstitutionID",SqlDbType.Int)
										};
				parms[0].Value=iMSInstitutionID;
				 DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, procname,parms);
				// When no table comes back, the DataSet is disposed and the result is null.
				if (!(ds.Tables.Count >= 1)) {
					ds.Dispose();
					return null;
				}
				// A row is mapped only when exactly one comes back. Zero rows or several rows give
				// null.
				if (ds.Tables[0].Rows.Count==1)
				{
					IMSInstitution  _IMSInstitution=new IMSInstitution();
					if(ds.Tables[0].Rows[0]!=null)
					{
						// The institution ID goes through Convert.ToInt32, which throws on DBNull.
						// The text columns below turn DBNull into an empty string.
						_IMSInstitution.IMSInstitutionID=Convert.ToInt32(ds.Tables[0].Rows[0]["IMS_InstitutionID"]);
						_IMSInstitution.IMSInstitutionName=ds.Tables[0].Rows[0]["IMS_InstitutionName"].ToString();
						_IMSInstitution.IMSInstitutionType=ds.Tables[0].Rows[0]["IMS_InstitutionType"].ToString();
						_IMSInstitution.IMSInstitutionAdr=ds.Tables[0].Rows[0]["IMS_InstitutionAdr"].ToString();
						_IMSInstitution.IMSInstitutionPost=ds.Tables[0].Rows[0]["IMS_InstitutionPost"].ToString();
						_IMSInstitution.IMSInstitutionTel=ds.Tables[0].Rows[0]["IMS_InstitutionTel"].ToString();
					}
					else
					{
						return null;
					}

					return _IMSInstitution;
				}
				else
				{
					return null;
				}

			} 
#endregion
	}
}
