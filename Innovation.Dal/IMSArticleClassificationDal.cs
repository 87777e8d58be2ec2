/*
 * Reads and writes rows of the IMS_ArticleClassification table and looks up the Article row linked
 * to a classification. Every write goes through one stored procedure,
 * CreateUpdateDelete_IMS_ArticleClassification, and the @DataAction parameter picks insert, update
 * or delete. Each write comes in two overloads: one opens its own connection from Conn.SqlConn,
 * and the other runs on a caller's SqlTransaction so several writes can commit or roll back
 * together. Reads use SQL text or a lookup procedure, and Populate_IMSArticleClassification_FromDr
 * turns a DataRow into a model object. The class keeps no state of its own, so one instance can
 * serve any number of calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Innovation.Common;
using Innovation.IDal;
using Innovation.Model;

namespace Innovation.Dal
{
	/// <summary>
	/// The empty constructor is all the setup needed, because each method builds its own parameters
	/// and takes its connection from Conn or from the transaction passed in.
	/// </summary>
	public class IMSArticleClassificationDal : IIMSArticleClassificationDal, IIMSArticleClassificationDalBase
    {
         #region  Constructor
         public IMSArticleClassificationDal()
         {}
        #endregion


       #region 创建数据对象,并实现修改操作
        /// <summary>
        /// 根据ArticleClassifaction对象创建一个新的记录在表IMS_ArticleClassification中。并返回值
        /// </summary>
        /// <param name="_IMSArticleClassification">Type is IMSArticleClassification</param>
        /// <returns></returns>
        public int Create_IMSArticleClassificationInsert(Innovation.Model.IMSArticleClassification _IMSArticleClassification)
        {
            
            // The same procedure name is used by all six write methods; only the @DataAction value
            // tells it which operation to run.
            string sql = "CreateUpdateDelete_IMS_ArticleClassification";
            // Values are assigned by array index, so the order here must match the assignments
            // below. Adding or reordering a parameter means shifting every index that follows it.
            SqlParameter[] UpdateParms = new SqlParameter[]
				{
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleClassificationID",SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeName",SqlDbType.VarChar),
					new SqlParameter("@IMS_Sorted",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleWeight",SqlDbType.Float)
				};
            // Insert still sends the classification ID along with the other fields; what the
            // procedure does with that ID is decided inside the procedure.
            UpdateParms[0].Value = (int)EnumDataAction.Insert;
            UpdateParms[1].Value = _IMSArticleClassification.IMSArticleClassificationID;
            UpdateParms[2].Value = _IMSArticleClassification.ArticleId;
            UpdateParms[3].Value = _IMSArticleClassification.IMSKnowTreeName;
            UpdateParms[4].Value = _IMSArticleClassification.IMSKnowNodeSerial;
            UpdateParms[5].Value = _IMSArticleClassification.IMSKnowNodeName;
            UpdateParms[6].Value = _IMSArticleClassification.IMSSorted;
            UpdateParms[7].Value = _IMSArticleClassification.IMSArticleWeight;
            // ExecuteScalar gives the first column of the first row the procedure returns. The
            // cast to int only works if that value is an int; a null result or any other type
            // throws instead of returning.
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, sql, UpdateParms);
        }
        /// <summary>
        /// 根据ArticleClassifaction对象在事务中创建一个新的记录在表IMS_ArticleClassification中。并返回值
        /// </summary>
        /// <param name="_IMSArticleClassification">Type is IMSArticleClassification</param>
        /// <returns></returns>
        public int Create_IMSArticleClassificationInsert(SqlTransaction transaction, Innovation.Model.IMSArticleClassification _IMSArticleClassification)
        {
            
            // Same parameters and action as the overload above, but run on the caller's
            // transaction.
            string sql = "CreateUpdateDelete_IMS_ArticleClassification";
            SqlParameter[] UpdateParms = new SqlParameter[]
				{
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleClassificationID",SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeName",SqlDbType.VarChar),
					new SqlParameter("@IMS_Sorted",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleWeight",SqlDbType.Float)
				};
            UpdateParms[0].Value = (int)EnumDataAction.Insert;
            UpdateParms[1].Value = _IMSArticleClassification.IMSArticleClassificationID;
            UpdateParms[2].Value = _IMSArticleClassification.ArticleId;
            UpdateParms[3].Value = _IMSArticleClassification.IMSKnowTreeName;
            UpdateParms[4].Value = _IMSArticleClassification.IMSKnowNodeSerial;
            UpdateParms[5].Value = _IMSArticleClassification.IMSKnowNodeName;
            UpdateParms[6].Value = _IMSArticleClassification.IMSSorted;
            UpdateParms[7].Value = _IMSArticleClassification.IMSArticleWeight;
            // The connection is taken from the transaction, so the caller must keep the
            // transaction open until this returns and is responsible for commit or rollback.
            return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, sql, UpdateParms);
        }
        /// <summary>
        /// 根据ArticleClassifaction对象修改一个已经存在的记录在表IMS_ArticleClassification中。返回影响的行数
        /// </summary>
        /// <param name="_IMSArticleClassification">Type is IMSArticleClassification</param>
        /// <returns></returns>
        public int Create_IMSArticleClassificationUpdate(Innovation.Model.IMSArticleClassification _IMSArticleClassification)
        {
            
            string sql = "CreateUpdateDelete_IMS_ArticleClassification";

            SqlParameter[] UpdateParms = new SqlParameter[]
				{
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleClassificationID",SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeName",SqlDbType.VarChar),
					new SqlParameter("@IMS_Sorted",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleWeight",SqlDbType.Float)
				};
            // Update sends every field, so any property left unset on the model is written to the
            // row as it stands rather than kept at its old value.
            UpdateParms[0].Value = (int)EnumDataAction.Update;
            UpdateParms[1].Value = _IMSArticleClassification.IMSArticleClassificationID;
            UpdateParms[2].Value = _IMSArticleClassification.ArticleId;
            UpdateParms[3].Value = _IMSArticleClassification.IMSKnowTreeName;
            UpdateParms[4].Value = _IMSArticleClassification.IMSKnowNodeSerial;
            UpdateParms[5].Value = _IMSArticleClassification.IMSKnowNodeName;
            UpdateParms[6].Value = _IMSArticleClassification.IMSSorted;
            UpdateParms[7].Value = _IMSArticleClassification.IMSArticleWeight;
            // The result is the row count SQL Server reports for the procedure's statements. It is
            // -1 if the procedure turns row counts off, so callers should not treat that value as
            // a failure.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sql, UpdateParms);
        }
        /// <summary>
        /// 根据ArticleClassifaction对象在事务中修改一个已经存在的记录在表IMS_ArticleClassification中。返回影响的行数
        /// </summary>
        /// <param name="_IMSArticleClassification">Type is IMSArticleClassification</param>
        /// <returns></returns>
        public int Create_IMSArticleClassificationUpdate(SqlTransaction transaction, Innovation.Model.IMSArticleClassification _IMSArticleClassification)
        {
            
            string sql = "CreateUpdateDelete_IMS_ArticleClassification";

            // Same update parameters as the overload above, executed inside the caller's
            // transaction.
            SqlParameter[] UpdateParms = new SqlParameter[]
				{
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleClassificationID",SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@IMS_KnowTreeName", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeSerial", SqlDbType.VarChar),
					new SqlParameter("@IMS_KnowNodeName",SqlDbType.VarChar),
					new SqlParameter("@IMS_Sorted",SqlDbType.Int),
					new SqlParameter("@IMS_ArticleWeight",SqlDbType.Float)
				};
            UpdateParms[0].Value = (int)EnumDataAction.Update;
            UpdateParms[1].Value = _IMSArticleClassification.IMSArticleClassificationID;
            UpdateParms[2].Value = _IMSArticleClassification.ArticleId;
            UpdateParms[3].Value = _IMSArticleClassification.IMSKnowTreeName;
            UpdateParms[4].Value = _IMSArticleClassification.IMSKnowNodeSerial;
            UpdateParms[5].Value = _IMSArticleClassification.IMSKnowNodeName;
            UpdateParms[6].Value = _IMSArticleClassification.IMSSorted;
            UpdateParms[7].Value = _IMSArticleClassification.IMSArticleWeight;
            // Nothing is committed here; the change becomes permanent only when the caller
            // commits.
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sql, UpdateParms);
        }
        /// <summary>
        /// 删除指定的IMSArticleClassification_PK记录。
        /// </summary>
        /// <param name="IMS_ArticleClassificationID">主键 is int</param>
        /// <returns></returns>
        public int Create_IMSArticleClassificationDelete(int IMS_ArticleClassificationID)
        {
            
            string sql = "CreateUpdateDelete_IMS_ArticleClassification";

            // Only the action and the key are sent; no other column values are needed to remove a
            // row.
            SqlParameter[] DeleteParms = new SqlParameter[]
				{
					new SqlParameter("@DataAction",SqlDbType.Int),				
					new SqlParameter("@IMS_ArticleClassificationID", SqlDbType.Int)
				};
            DeleteParms[0].Value = (int)EnumDataAction.Delete;    //删除操作
            DeleteParms[1].Value = IMS_ArticleClassificationID;
            // The return value is the affected row count reported for the procedure, as in the
            // update methods.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sql, DeleteParms);
        }
        /// <summary>
        /// 在事务中删除指定的IMSArticleClassification_PK记录。
        /// </summary>
        /// <param name="IMS_ArticleClassificationID">主键 is int</param>
        /// <returns></returns>
        public int Create_IMSArticleClassificationDelete(SqlTransaction transaction, int IMS_ArticleClassificationID)
        {
            
            string sql = "CreateUpdateDelete_IMS_ArticleClassification";

            // Delete inside the caller's transaction, so a rollback restores the row.
            SqlParameter[] DeleteParms = new SqlParameter[]
				{
					new SqlParameter("@DataAction",SqlDbType.Int),				
					new SqlParameter("@IMS_ArticleClassificationID", SqlDbType.Int)
				};
            DeleteParms[0].Value = (int)EnumDataAction.Delete;    //删除操作
            DeleteParms[1].Value = IMS_ArticleClassificationID;
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sql, DeleteParms);
        }

        #endregion

       #region   通过数据行填充数据对象
        /// <summary>
        ///  通过数据行填充ArticleClassification对象
        /// </summary>
        /// <returns></returns>
        public Innovation.Model.IMSArticleClassification Populate_IMSArticleClassification_FromDr(DataRow row)
        {
            // A new object is created before the null check, but it is only returned when a row
            // was given.
            Innovation.Model.IMSArticleClassification ritem = new Innovation.Model.IMSArticleClassification();

            // A null row gives back null, not an empty object, so callers must check the result.
            if (row != null)
            {
                ritem.IMSArticleClassificationID = System.Convert.ToInt32(row["IMS_ArticleClassificationID"]);
                ritem.ArticleId = System.Convert.ToInt32(row["ArticleId"]);
                ritem.IMSKnowTreeName = row["IMS_KnowTreeName"].ToString();
                ritem.IMSKnowNodeSerial = row["IMS_KnowNodeSerial"].ToString();
                ritem.IMSKnowNodeName = row["IMS_KnowNodeName"].ToString();
                ritem.IMSSorted = System.Convert.ToInt32(row["IMS_Sorted"]);
                ritem.IMSArticleWeight = System.Convert.ToDouble(row["IMS_ArticleWeight"]);
            }
            else 
                return null;
            return ritem;
        }

        #endregion
        
       #region 获取SQL记录集的方式

        /// <summary>
        /// 通过IMSArticleClassification_PK得到对应的IMSArticleClassification对象。
        /// </summary>
        /// <param name="iMS_ArticleClassificationID">Primary Key</param>
        /// <returns>IMSArticleClassification object</returns>        
        public Innovation.Model.IMSArticleClassification Get_IMSArticleClassification(int iMS_ArticleClassificationID)
        {
            SqlParameter[] paras = new SqlParameter[] 
				{
					new SqlParameter("@IMS_ArticleClassificationID", SqlDbType.Int)					
				};
            paras[0].Value = iMS_ArticleClassificationID;
            // The ID is passed as a parameter rather than joined into the SQL text.
            string strSql = "select * from IMS_ArticleClassification where IMS_ArticleClassificationID=@IMS_ArticleClassificationID";
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql, paras);

            // If the query gives back no table at all, the DataSet is disposed and null is
            // returned.
            if (ds.Tables.Count < 1) { ds.Dispose(); return null; }
            // When several rows match, only the first is used. When none match, the result is
            // null, the same as a missing row.
            if (ds.Tables[0].Rows.Count >= 1)
                return Populate_IMSArticleClassification_FromDr(ds.Tables[0].Rows[0]);
            else
                return null;
        }
        /// <summary>
        /// 获取IMSArticleClassification表中所有的记录。
        /// </summary>
        /// <returns>Record DataSet</returns>
        public DataSet Get_IMSArticleClassificationAll()
        {
            string strSql = "select * from IMS_ArticleClassification";

            // Returns every row in a single DataSet with no limit on size, so memory grows with
            // the table.
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取IMSArticleClassification表中跳过前nStart条之后的所有记录。
        /// </summary>
        /// <returns>Record DataSet</returns>
        public DataSet Get_IMSArticleClassificationsByStart(int nStart)
        {
            // The skip works by excluding the IDs of the first nStart rows in ID order. nStart is
            // joined into the SQL text, and TOP 0 excludes nothing.
            string strSql = "Select *  from IMS_ArticleClassification as temp where temp.IMS_ArticleClassificationID not in (select top " + nStart + " IMS_ArticleClassificationID from IMS_ArticleClassification order by IMS_ArticleClassificationID)";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取IMSArticleClassification表从nStart开始的项目数取出
        /// </summary>
        /// <returns>Record DataSet</returns>
        public DataSet Get_IMSArticleClassificationsByStart(int nStart, int nCount)
        {
            // Rows from nStart up to nStart + nCount are returned. For example, nStart 20 and
            // nCount 10 skips 20 IDs and returns at most 10 rows, both in ID order.
            string strSql = "Select top " + nCount + " *  from IMS_ArticleClassification as temp where temp.IMS_ArticleClassificationID not in (select top " + nStart + " IMS_ArticleClassificationID from IMS_ArticleClassification order by IMS_ArticleClassificationID) order by IMS_ArticleClassificationID";
            // A negative nStart or nCount makes the TOP clause invalid, so the query fails in SQL
            // Server before any rows are read.
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }
        #endregion
        #region foreign function

		/// <summary>
		/// 获取IMSArticleClassification表关键字ArticleId对应的Article表记录,
		/// 比如 SelectFKByFK_IMS_ArticleClassification_ArticleFROMArticle(1)返回具体的Article对象
		/// </summary>
		/// <returns>Record's return param</returns>
		
		public Innovation.Model.Article SelectFKByFK_IMS_ArticleClassification_ArticleFROMArticle(int articleId)
		{
		
		// The lookup procedure receives only the ArticleId and returns the matching Article row or
		// rows.
		string sql = "SelectFKByFK_IMS_ArticleClassification_Article";
		SqlParameter[] param= new SqlParameter[]	
			{
				 new SqlParameter("@ArticleId",SqlDbType.Int)				}; 
		param[0].Value = articleId;
		 			DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sql,param);
			// No table in the result is handled the same way as not found.
			if(ds.Tables.Count<1){ds.Dispose();return null;}
		 			// Exactly one row is required. Zero rows, or more than one, fall through and
		 			// return null, so a duplicated ArticleId reads as not found.
		 			if(ds.Tables[0].Rows.Count==1)
					{
						Innovation.Model.Article ritem=new 	Innovation.Model.Article();
                        if (ds.Tables[0].Rows[0]!=null)
						{
					// ArticleId, ACSId and InstitutionId go through Convert.ToInt32, so a DBNull
					// in any of them throws. The text fields become strings through ToString.
					ritem.ArticleId= System.Convert.ToInt32(ds.Tables[0].Rows[0]["ArticleId"]);
					ritem.CArticleName= ds.Tables[0].Rows[0]["CArticleName"].ToString();
					ritem.EArticleName= ds.Tables[0].Rows[0]["EArticleName"].ToString();
					ritem.ArticleUrl= ds.Tables[0].Rows[0]["ArticleUrl"].ToString();
					ritem.ACSId= System.Convert.ToInt32(ds.Tables[0].Rows[0]["ACSId"]);
					ritem.JournalCName= ds.Tables[0].Rows[0]["JournalCName"].ToString();
					ritem.JournalEName= ds.Tables[0].Rows[0]["JournalEName"].ToString();
					ritem.Volume= ds.Tables[0].Rows[0]["Volume"].ToString();
					ritem.CKeyWord= ds.Tables[0].Rows[0]["CKeyWord"].ToString();
					ritem.EKeyWord= ds.Tables[0].Rows[0]["EKeyWord"].ToString();
					ritem.CAbstract= ds.Tables[0].Rows[0]["CAbstract"].ToString();
					ritem.EAbstract= ds.Tables[0].Rows[0]["EAbstract"].ToString();
					ritem.Fund= ds.Tables[0].Rows[0]["Fund"].ToString();
					ritem.DOI= ds.Tables[0].Rows[0]["DOI"].ToString();
					ritem.ClassifyNum= ds.Tables[0].Rows[0]["ClassifyNum"].ToString();
					ritem.JibiaoKeyWord= ds.Tables[0].Rows[0]["jibiaoKeyWord"].ToString();
					ritem.JibiaoClassifyNum= ds.Tables[0].Rows[0]["jibiaoClassifyNum"].ToString();
					ritem.AuthorString= ds.Tables[0].Rows[0]["AuthorString"].ToString();
					ritem.WorkPlaceString= ds.Tables[0].Rows[0]["WorkPlaceString"].ToString();
					ritem.FirstAuthor= ds.Tables[0].Rows[0]["FirstAuthor"].ToString();
					ritem.InstitutionId= System.Convert.ToInt32(ds.Tables[0].Rows[0]["InstitutionId"]);
					ritem.EAuthorString= ds.Tables[0].Rows[0]["EAuthorString"].ToString();
					ritem.EWorkPlaceString= ds.Tables[0].Rows[0]["EWorkPlaceString"].ToString();
					// This is a direct unbox, not a conversion, so it succeeds only when the
					// column comes back as a 16-bit integer. An int, bit or DBNull value throws
					// InvalidCastException.
					ritem.IsChinese= (short)ds.Tables[0].Rows[0]["isChinese"];
                        }
                        else return null;
						return ritem;
					}
			// Reached when the row count is anything other than one.
			return null;
		}
		#endregion
    }
}
