/*
 * Maps rows of the IMS_LibrayClassification table to and from IMSLibrayClassification objects
 * through SqlHelper; each row holds an ID, a code, a name and a parent ID. Inserts, updates and
 * deletes all call the stored procedure CreateUpdateDelete_IMS_LibrayClassification, and
 * @DataAction picks the operation. Each write comes in a plain form on Conn.SqlConn and in a form
 * that joins a caller's SqlTransaction. Reads return raw DataSets or, for a single ID, pass the
 * first row to Populate_IMSLibrayClassification_FromDr.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Innovation.Common;
using Innovation.IDal;
using Innovation.Model;

namespace Innovation.Dal
{
	/// <summary>
	/// Implements IIMSLibrayClassificationDal without instance fields; each call builds its own
	/// parameters and result objects.
	/// </summary>
	public class IMSLibrayClassificationDal:IIMSLibrayClassificationDal
	{
		public IMSLibrayClassificationDal()
		{}
		#region  supper add method
        #region create
        /// <summary>
        /// Inserts a classification and returns the procedure's first selected value, unboxed
        /// directly to int. No row, a NULL, or a non-int type such as decimal makes the cast throw.
        /// </summary>
        public int Create_IMSLibrayClassificationInsert(IMSLibrayClassification _IMSLibrayClassification)
        {
            string strSql = "CreateUpdateDelete_IMS_LibrayClassification";
            // Values are assigned by array index below, so the order here must stay in step with
            // those assignments; names bind them to the procedure.
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_LibrayClassificationID",SqlDbType.Int),						
					new SqlParameter("@IMS_LibrayClassificationCode",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationName",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationParent",SqlDbType.Int)	 };
            parameters[0].Value = (int)EnumDataAction.Insert;
            parameters[1].Value =_IMSLibrayClassification.IMSLibrayClassificationID;            
            parameters[2].Value =_IMSLibrayClassification.IMSLibrayClassificationCode;            
            parameters[3].Value =_IMSLibrayClassification.IMSLibrayClassificationName;            
            // The parent is sent as a plain int taken from the model, so whatever value the model
            // holds for an entry without a parent is stored as-is.
            parameters[4].Value =_IMSLibrayClassification.IMSLibrayClassificationParent;            
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, strSql, parameters);
        }

        /// <summary>
        /// Transactional insert: it runs on the transaction's connection, and the caller decides
        /// whether to commit or roll back.
        /// </summary>
        public int Create_IMSLibrayClassificationInsert(SqlTransaction transaction, IMSLibrayClassification _IMSLibrayClassification)
        {
            string strSql = "CreateUpdateDelete_IMS_LibrayClassification";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_LibrayClassificationID",SqlDbType.Int),						
					new SqlParameter("@IMS_LibrayClassificationCode",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationName",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationParent",SqlDbType.Int)	 };
            parameters[0].Value = (int)EnumDataAction.Insert;
            parameters[1].Value =_IMSLibrayClassification.IMSLibrayClassificationID;            
            parameters[2].Value =_IMSLibrayClassification.IMSLibrayClassificationCode;            
            parameters[3].Value =_IMSLibrayClassification.IMSLibrayClassificationName;            
            parameters[4].Value =_IMSLibrayClassification.IMSLibrayClassificationParent;            
            return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, strSql, parameters);
        }
        #endregion

        #region update
        public int Create_IMSLibrayClassificationUpdate(IMSLibrayClassification _IMSLibrayClassification)
        {
            string strSql = "CreateUpdateDelete_IMS_LibrayClassification";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_LibrayClassificationID",SqlDbType.Int),						
					new SqlParameter("@IMS_LibrayClassificationCode",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationName",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationParent",SqlDbType.Int)	 };
            parameters[0].Value = (int)EnumDataAction.Update;
            parameters[1].Value =_IMSLibrayClassification.IMSLibrayClassificationID;            
            parameters[2].Value =_IMSLibrayClassification.IMSLibrayClassificationCode;            
            parameters[3].Value =_IMSLibrayClassification.IMSLibrayClassificationName;            
            parameters[4].Value =_IMSLibrayClassification.IMSLibrayClassificationParent;            
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, strSql, parameters);                            
        }

        /// <summary>
        /// Transactional update, visible to other connections only after the caller commits.
        /// </summary>
        public int Create_IMSLibrayClassificationUpdate(SqlTransaction transaction, IMSLibrayClassification _IMSLibrayClassification)
        {
            string strSql = "CreateUpdateDelete_IMS_LibrayClassification";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_LibrayClassificationID",SqlDbType.Int),						
					new SqlParameter("@IMS_LibrayClassificationCode",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationName",SqlDbType.VarChar),						
					new SqlParameter("@IMS_LibrayClassificationParent",SqlDbType.Int)	 };
            parameters[0].Value = (int)EnumDataAction.Update;
            parameters[1].Value =_IMSLibrayClassification.IMSLibrayClassificationID;            
            parameters[2].Value =_IMSLibrayClassification.IMSLibrayClassificationCode;            
            parameters[3].Value =_IMSLibrayClassification.IMSLibrayClassificationName;            
            parameters[4].Value =_IMSLibrayClassification.IMSLibrayClassificationParent;            
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, strSql, parameters);                            
        }
        #endregion

        #region delete
        /// <summary>
        /// Only the action and the ID are passed, so a delete needs just the key.
        /// </summary>
        public int Create_IMSLibrayClassificationDelete(int IMS_LibrayClassificationID)
        {
            string strSql = "CreateUpdateDelete_IMS_LibrayClassification";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_LibrayClassificationID",SqlDbType.Int)}; ;

            parameters[0].Value = (int)EnumDataAction.Delete;
            parameters[1].Value =IMS_LibrayClassificationID;            
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, strSql, parameters);                            
        }
        /// <summary>
        /// Transactional delete sharing the caller's transaction.
        /// </summary>
        public int Create_IMSLibrayClassificationDelete(SqlTransaction transaction, int IMS_LibrayClassificationID)
        {
            string strSql = "CreateUpdateDelete_IMS_LibrayClassification";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_LibrayClassificationID",SqlDbType.Int)}; ;

            parameters[0].Value = (int)EnumDataAction.Delete;
            parameters[1].Value =IMS_LibrayClassificationID;            
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, strSql, parameters);                            
        }
        #endregion

        #region 获得模型数据集

        /// <summary>
        /// A null row gives null. The ID and parent use Convert.ToInt32, which throws when the
        /// column is NULL. The code and name use ToString, so a NULL there becomes an empty string.
        /// A root entry therefore needs a stored parent value rather than NULL for the row to load.
        /// </summary>
        public IMSLibrayClassification Populate_IMSLibrayClassification_FromDr(DataRow row)
        {
            IMSLibrayClassification _IMSLibrayClassification = new IMSLibrayClassification();
            if (row != null)
            {
                _IMSLibrayClassification.IMSLibrayClassificationID = Convert.ToInt32(row["IMS_LibrayClassificationID"]);                
                _IMSLibrayClassification.IMSLibrayClassificationCode = row["IMS_LibrayClassificationCode"].ToString();                
                _IMSLibrayClassification.IMSLibrayClassificationName = row["IMS_LibrayClassificationName"].ToString();                
                _IMSLibrayClassification.IMSLibrayClassificationParent = Convert.ToInt32(row["IMS_LibrayClassificationParent"]);                
            }
            else
            { return null; }
            return _IMSLibrayClassification;
        }

        /// <summary>
        /// Parameterized lookup by primary key; it returns null when no result set or no matching
        /// row is returned.
        /// </summary>
        public IMSLibrayClassification Get_IMSLibrayClassification(int iMS_LibrayClassificationID)
        {
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@IMS_LibrayClassificationID",SqlDbType.Int)};

            paras[0].Value=iMS_LibrayClassificationID;
            string strSql="select * from IMS_LibrayClassification where IMS_LibrayClassificationID=@IMS_LibrayClassificationID";

            DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql,paras);

            // No tables in the DataSet means no result set, which is handled as "not found".
            if (ds.Tables.Count < 1)
            {
                    ds.Dispose();
                    return null;
            }
            else
            {
                // Only the first matching row is mapped; an ID with no match returns null.
                if (ds.Tables[0].Rows.Count >= 1)
                {
                    return Populate_IMSLibrayClassification_FromDr(ds.Tables[0].Rows[0]);
                }
                else
                    return null;
            }
             
        }

        /// <summary>
        /// Returns the whole table unfiltered as a raw DataSet, in no set order.
        /// </summary>
        public DataSet Get_IMSLibrayClassificationAll()
        {
            string strSql="select * from IMS_LibrayClassification";
            return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql);
        }

        /// <summary>
        /// Drops the nStart lowest IDs and returns every remaining row; with nStart = 0 nothing is
        /// dropped. There is no outer ORDER BY, so the server decides the row order.
        /// </summary>
        public DataSet Get_IMSLibrayClassificationsByStart(int nStart)
        {
           string strSql="Select *  from IMS_LibrayClassification as temp where temp.IMS_LibrayClassificationID not in (select top "+ nStart +" IMS_LibrayClassificationID from IMS_LibrayClassification order by IMS_LibrayClassificationID)";
            return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql);
        }

        /// <summary>
        /// Page query ordered by ascending ID: the rows after the nStart lowest IDs, up to nCount
        /// of them. For example, nStart = 0 and nCount = 50 gives the first 50 entries, and nStart
        /// = 50 gives entries 51 to 100.
        /// </summary>
        public DataSet Get_IMSLibrayClassificationsByStart(int nStart, int nCount)
        {
            string strSql = "Select top " + nCount + " *  from IMS_LibrayClassification as temp where temp.IMS_LibrayClassificationID not in (select top " + nStart + " IMS_LibrayClassificationID from IMS_LibrayClassification order by IMS_LibrayClassificationID) order by IMS_LibrayClassificationID";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }


        #endregion

		#endregion
	}
}
