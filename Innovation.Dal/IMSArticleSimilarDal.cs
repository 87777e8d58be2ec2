/*
 * Maps rows of the IMS_ArticleSimilar table to and from IMSArticleSimilar objects through
 * SqlHelper; each row pairs two article IDs with a floating-point weighing and a keyword string.
 * Inserts, updates and deletes all call the stored procedure
 * CreateUpdateDelete_IMS_ArticleSimilar, and @DataAction picks the operation. Each write has one
 * overload that runs on Conn.SqlConn and one that joins a SqlTransaction supplied by the caller.
 * Reads either return a raw DataSet or pass the first row to Populate_IMSArticleSimilar_FromDr to
 * build a model object. Two further lookups call their own stored procedures to load the Article
 * that either ID column refers to, copying the same list of Article columns by hand.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Innovation.Common;
using Innovation.IDal;
using Innovation.Model;
using Innovation.Dal;

namespace Innovation.Dal
{
	/// <summary>
	/// Implements IIMSArticleSimilarDal without instance fields: every method builds a fresh
	/// parameter array per call, so no parameter objects or results are carried from one call to
	/// the next.
	/// </summary>
	public class IMSArticleSimilarDal:IIMSArticleSimilarDal
	{
		public IMSArticleSimilarDal()
		{}
		#region  supper add method
        #region create
        /// <summary>
        /// Inserts a row and returns the first column of the first row the procedure selects,
        /// unboxed straight to int. The procedure must therefore return a boxed int: no result row,
        /// a NULL, or another numeric type such as decimal makes the cast throw instead of
        /// converting.
        /// </summary>
        public int Create_IMSArticleSimilarInsert(IMSArticleSimilar _IMSArticleSimilar)
        {
            string strSql = "CreateUpdateDelete_IMS_ArticleSimilar";
            // Positions 0 to 5 are filled by index below, so adding or reordering a parameter
            // means updating every assignment that follows; SQL Server binds the values to the
            // procedure by name.
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_ArticleSimilarID",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleOneId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleTwoId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleSimilarWeighing",SqlDbType.Float),						
					new SqlParameter("@IMS_ArticleSimilarKeyword",SqlDbType.VarChar)	 };
            // The enum value is cast to int to match the SqlDbType.Int parameter, and it is the
            // only thing telling the shared procedure which operation to perform.
            parameters[0].Value = (int)EnumDataAction.Insert;
            parameters[1].Value =_IMSArticleSimilar.IMSArticleSimilarID;            
            parameters[2].Value =_IMSArticleSimilar.IMSArticleOneId;            
            parameters[3].Value =_IMSArticleSimilar.IMSArticleTwoId;            
            parameters[4].Value =_IMSArticleSimilar.IMSArticleSimilarWeighing;            
            // The VarChar parameter is declared without a size, so ADO.NET sizes it from the
            // keyword string's length when the command runs.
            parameters[5].Value =_IMSArticleSimilar.IMSArticleSimilarKeyword;            
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, strSql, parameters);
        }

        /// <summary>
        /// Same insert as above, but it runs on the transaction's connection, so the new row
        /// commits or rolls back with the caller's other work. The caller owns the transaction and
        /// must commit or roll it back.
        /// </summary>
        public int Create_IMSArticleSimilarInsert(SqlTransaction transaction, IMSArticleSimilar _IMSArticleSimilar)
        {
            string strSql = "CreateUpdateDelete_IMS_ArticleSimilar";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_ArticleSimilarID",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleOneId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleTwoId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleSimilarWeighing",SqlDbType.Float),						
					new SqlParameter("@IMS_ArticleSimilarKeyword",SqlDbType.VarChar)	 };
            parameters[0].Value = (int)EnumDataAction.Insert;
            parameters[1].Value =_IMSArticleSimilar.IMSArticleSimilarID;            
            parameters[2].Value =_IMSArticleSimilar.IMSArticleOneId;            
            parameters[3].Value =_IMSArticleSimilar.IMSArticleTwoId;            
            parameters[4].Value =_IMSArticleSimilar.IMSArticleSimilarWeighing;            
            parameters[5].Value =_IMSArticleSimilar.IMSArticleSimilarKeyword;            
            // The transaction supplies both the connection and the transaction context, so no
            // connection is named here.
            return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, strSql, parameters);
        }
        #endregion

        #region update
        public int Create_IMSArticleSimilarUpdate(IMSArticleSimilar _IMSArticleSimilar)
        {
            string strSql = "CreateUpdateDelete_IMS_ArticleSimilar";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_ArticleSimilarID",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleOneId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleTwoId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleSimilarWeighing",SqlDbType.Float),						
					new SqlParameter("@IMS_ArticleSimilarKeyword",SqlDbType.VarChar)	 };
            parameters[0].Value = (int)EnumDataAction.Update;
            parameters[1].Value =_IMSArticleSimilar.IMSArticleSimilarID;            
            parameters[2].Value =_IMSArticleSimilar.IMSArticleOneId;            
            parameters[3].Value =_IMSArticleSimilar.IMSArticleTwoId;            
            parameters[4].Value =_IMSArticleSimilar.IMSArticleSimilarWeighing;            
            parameters[5].Value =_IMSArticleSimilar.IMSArticleSimilarKeyword;            
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, strSql, parameters);                            
        }

        /// <summary>
        /// Transactional form of the update; the change becomes permanent only when the caller
        /// commits the transaction.
        /// </summary>
        public int Create_IMSArticleSimilarUpdate(SqlTransaction transaction, IMSArticleSimilar _IMSArticleSimilar)
        {
            string strSql = "CreateUpdateDelete_IMS_ArticleSimilar";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_ArticleSimilarID",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleOneId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleTwoId",SqlDbType.Int),						
					new SqlParameter("@IMS_ArticleSimilarWeighing",SqlDbType.Float),						
					new SqlParameter("@IMS_ArticleSimilarKeyword",SqlDbType.VarChar)	 };
            parameters[0].Value = (int)EnumDataAction.Update;
            parameters[1].Value =_IMSArticleSimilar.IMSArticleSimilarID;            
            parameters[2].Value =_IMSArticleSimilar.IMSArticleOneId;            
            parameters[3].Value =_IMSArticleSimilar.IMSArticleTwoId;            
            parameters[4].Value =_IMSArticleSimilar.IMSArticleSimilarWeighing;            
            parameters[5].Value =_IMSArticleSimilar.IMSArticleSimilarKeyword;            
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, strSql, parameters);                            
        }
        #endregion

        #region delete
        /// <summary>
        /// Only the action code and the ID are sent, so the caller needs no model object to delete
        /// a row; the result is ExecuteNonQuery's affected-row count.
        /// </summary>
        public int Create_IMSArticleSimilarDelete(int IMS_ArticleSimilarID)
        {
            string strSql = "CreateUpdateDelete_IMS_ArticleSimilar";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_ArticleSimilarID",SqlDbType.Int)}; ;

            parameters[0].Value = (int)EnumDataAction.Delete;
            parameters[1].Value =IMS_ArticleSimilarID;            
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, strSql, parameters);                            
        }
        /// <summary>
        /// Transactional delete; it runs inside the caller's transaction like the other
        /// transactional overloads.
        /// </summary>
        public int Create_IMSArticleSimilarDelete(SqlTransaction transaction, int IMS_ArticleSimilarID)
        {
            string strSql = "CreateUpdateDelete_IMS_ArticleSimilar";
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@DataAction",SqlDbType.Int),               
					new SqlParameter("@IMS_ArticleSimilarID",SqlDbType.Int)}; ;

            parameters[0].Value = (int)EnumDataAction.Delete;
            parameters[1].Value =IMS_ArticleSimilarID;            
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, strSql, parameters);                            
        }
        #endregion

        #region 获得模型数据集

        /// <summary>
        /// Builds a model from a row whose columns carry the IMS_ArticleSimilar names; a null row
        /// yields null. The numeric columns go through Convert, which throws on DBNull. The keyword
        /// goes through ToString, which turns DBNull into an empty string, so the keyword is the
        /// only column here that may be NULL without raising an exception.
        /// </summary>
        public IMSArticleSimilar Populate_IMSArticleSimilar_FromDr(DataRow row)
        {
            IMSArticleSimilar _IMSArticleSimilar = new IMSArticleSimilar();
            if (row != null)
            {
                _IMSArticleSimilar.IMSArticleSimilarID = Convert.ToInt32(row["IMS_ArticleSimilarID"]);                
                _IMSArticleSimilar.IMSArticleOneId = Convert.ToInt32(row["IMS_ArticleOneId"]);                
                _IMSArticleSimilar.IMSArticleTwoId = Convert.ToInt32(row["IMS_ArticleTwoId"]);                
                _IMSArticleSimilar.IMSArticleSimilarWeighing = Convert.ToDouble(row["IMS_ArticleSimilarWeighing"]);                
                _IMSArticleSimilar.IMSArticleSimilarKeyword = row["IMS_ArticleSimilarKeyword"].ToString();                
            }
            else
            { return null; }
            return _IMSArticleSimilar;
        }

        /// <summary>
        /// Finds one row by primary key with a parameterized text query and returns its model, or
        /// null when no result set or no row comes back.
        /// </summary>
        public IMSArticleSimilar Get_IMSArticleSimilar(int iMS_ArticleSimilarID)
        {
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@IMS_ArticleSimilarID",SqlDbType.Int)};

            paras[0].Value=iMS_ArticleSimilarID;
            string strSql="select * from IMS_ArticleSimilar where IMS_ArticleSimilarID=@IMS_ArticleSimilarID";

            DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql,paras);

            // A DataSet with no tables means the query produced no result set, which is treated
            // the same as "not found".
            if (ds.Tables.Count < 1)
            {
                    ds.Dispose();
                    return null;
            }
            else
            {
                // If several rows match, only the first is used; zero rows returns null instead of
                // calling the populate method.
                if (ds.Tables[0].Rows.Count >= 1)
                {
                    return Populate_IMSArticleSimilar_FromDr(ds.Tables[0].Rows[0]);
                }
                else
                    return null;
            }
             
        }

        /// <summary>
        /// Returns every row, unfiltered and in no set order, as a raw DataSet; callers read
        /// columns by the table's own names.
        /// </summary>
        public DataSet Get_IMSArticleSimilarAll()
        {
            string strSql="select * from IMS_ArticleSimilar";
            return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql);
        }

        /// <summary>
        /// Skips the nStart lowest IDs and returns everything after them: the subquery picks those
        /// IDs in ascending order and NOT IN removes them. For nStart = 0 the subquery is empty, so
        /// all rows come back. The outer query has no ORDER BY, so the server decides the order of
        /// the rows that remain.
        /// </summary>
        public DataSet Get_IMSArticleSimilarsByStart(int nStart)
        {
           string strSql="Select *  from IMS_ArticleSimilar as temp where temp.IMS_ArticleSimilarID not in (select top "+ nStart +" IMS_ArticleSimilarID from IMS_ArticleSimilar order by IMS_ArticleSimilarID)";
            return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql);
        }

        /// <summary>
        /// Returns one page: after skipping the nStart lowest IDs, the outer TOP takes the next
        /// nCount rows by ascending ID. For example, nStart = 20 and nCount = 10 yields the rows
        /// ranked 21 to 30 by ID, and a page past the end returns fewer rows or none.
        /// </summary>
        public DataSet Get_IMSArticleSimilarsByStart(int nStart, int nCount)
        {
            string strSql = "Select top " + nCount + " *  from IMS_ArticleSimilar as temp where temp.IMS_ArticleSimilarID not in (select top " + nStart + " IMS_ArticleSimilarID from IMS_ArticleSimilar order by IMS_ArticleSimilarID) order by IMS_ArticleSimilarID";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }


        //获得 外键表的单一模型 对象 在通过 外键列找到
        public Article SelectFKByFK_IMS_ArticleSimilar_ArticleOneFROMArticle(int iMSArticleOneId)
        {
            // Loads the Article referenced by the first ID column through a dedicated stored
            // procedure and maps its columns inline, field by field, without a populate helper.
            string spName = "SelectFKByFK_IMS_ArticleSimilar_ArticleOne";
            SqlParameter[] parameter = new SqlParameter[]             {
					new SqlParameter("@IMS_ArticleOneId",SqlDbType.Int)}; 
              parameter[0].Value = iMSArticleOneId;
              DataSet ds_execute2 = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, spName, parameter);
              // No result set from the procedure is treated as "no article".
              if (ds_execute2.Tables.Count < 1)
              {
                  ds_execute2.Dispose();
                  return null;
              }
              // Exactly one row is required: zero rows and two or more rows both return null,
              // whereas Get_IMSArticleSimilar takes the first of several.
              if (ds_execute2.Tables[0].Rows.Count == 1)
              {
                  Article _Article = new Article();
                  if (ds_execute2.Tables[0].Rows[0] != null)
                  {
                              // Integer columns use Convert.ToInt32 and throw when NULL. Text
                              // columns use ToString and become empty strings when NULL.
                              _Article.ArticleId = Convert.ToInt32(ds_execute2.Tables[0].Rows[0]["ArticleId"]);
            
                              _Article.CArticleName = ds_execute2.Tables[0].Rows[0]["CArticleName"].ToString();
            
                              _Article.EArticleName = ds_execute2.Tables[0].Rows[0]["EArticleName"].ToString();
            
                              _Article.ArticleUrl = ds_execute2.Tables[0].Rows[0]["ArticleUrl"].ToString();
            
                              _Article.ACSId = Convert.ToInt32(ds_execute2.Tables[0].Rows[0]["ACSId"]);
            
                              _Article.JournalCName = ds_execute2.Tables[0].Rows[0]["JournalCName"].ToString();
            
                              _Article.JournalEName = ds_execute2.Tables[0].Rows[0]["JournalEName"].ToString();
            
                              _Article.Volume = ds_execute2.Tables[0].Rows[0]["Volume"].ToString();
            
                              _Article.CKeyWord = ds_execute2.Tables[0].Rows[0]["CKeyWord"].ToString();
            
                              _Article.EKeyWord = ds_execute2.Tables[0].Rows[0]["EKeyWord"].ToString();
            
                              _Article.CAbstract = ds_execute2.Tables[0].Rows[0]["CAbstract"].ToString();
            
                              _Article.EAbstract = ds_execute2.Tables[0].Rows[0]["EAbstract"].ToString();
            
                              _Article.Fund = ds_execute2.Tables[0].Rows[0]["Fund"].ToString();
            
                              _Article.DOI = ds_execute2.Tables[0].Rows[0]["DOI"].ToString();
            
                              _Article.ClassifyNum = ds_execute2.Tables[0].Rows[0]["ClassifyNum"].ToString();
            
                              _Article.JibiaoKeyWord = ds_execute2.Tables[0].Rows[0]["jibiaoKeyWord"].ToString();
            
                              _Article.JibiaoClassifyNum = ds_execute2.Tables[0].Rows[0]["jibiaoClassifyNum"].ToString();
            
                              _Article.AuthorString = ds_execute2.Tables[0].Rows[0]["AuthorString"].ToString();
            
                              _Article.WorkPlaceString = ds_execute2.Tables[0].Rows[0]["WorkPlaceString"].ToString();
            
                              _Article.FirstAuthor = ds_execute2.Tables[0].Rows[0]["FirstAuthor"].ToString();
            
                              _Article.InstitutionId = Convert.ToInt32(ds_execute2.Tables[0].Rows[0]["InstitutionId"]);
            
                              _Article.EAuthorString = ds_execute2.Tables[0].Rows[0]["EAuthorString"].ToString();
            
                              _Article.EWorkPlaceString = ds_execute2.Tables[0].Rows[0]["EWorkPlaceString"].ToString();
            
                              // The value is unboxed straight to short, so the column must come
                              // back as smallint. A tinyint, bit or int value, or a NULL, makes
                              // this cast throw instead of converting.
                              _Article.IsChinese = (short)ds_execute2.Tables[0].Rows[0]["isChinese"];
            
                  }
                  else
                  {return null;}
                  return _Article;
               }
               else
                   return null;
 
        }

        //获得 外键表的单一模型 对象 在通过 外键列找到
        public Article SelectFKByFK_IMS_ArticleSimilar_ArticleTwoFROMArticle(int iMSArticleTwoId)
        {
            // Same mapping as the lookup for the first ID column, driven by the second ID column
            // and its own procedure. Any change to the Article columns has to be made in both
            // copies.
            string spName = "SelectFKByFK_IMS_ArticleSimilar_ArticleTwo";
            SqlParameter[] parameter = new SqlParameter[]             {
					new SqlParameter("@IMS_ArticleTwoId",SqlDbType.Int)}; 
              parameter[0].Value = iMSArticleTwoId;
              DataSet ds_execute2 = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, spName, parameter);
              if (ds_execute2.Tables.Count < 1)
              {
                  ds_execute2.Dispose();
                  return null;
              }
              // Same exactly-one-row rule as the first lookup: no match and multiple matches both
              // give null.
              if (ds_execute2.Tables[0].Rows.Count == 1)
              {
                  Article _Article = new Article();
                  if (ds_execute2.Tables[0].Rows[0] != null)
                  {
                              _Article.ArticleId = Convert.ToInt32(ds_execute2.Tables[0].Rows[0]["ArticleId"]);
            
                              _Article.CArticleName = ds_execute2.Tables[0].Rows[0]["CArticleName"].ToString();
            
                              _Article.EArticleName = ds_execute2.Tables[0].Rows[0]["EArticleName"].ToString();
            
                              _Article.ArticleUrl = ds_execute2.Tables[0].Rows[0]["ArticleUrl"].ToString();
            
                              _Article.ACSId = Convert.ToInt32(ds_execute2.Tables[0].Rows[0]["ACSId"]);
            
                              _Article.JournalCName = ds_execute2.Tables[0].Rows[0]["JournalCName"].ToString();
            
                              _Article.JournalEName = ds_execute2.Tables[0].Rows[0]["JournalEName"].ToString();
            
                              _Article.Volume = ds_execute2.Tables[0].Rows[0]["Volume"].ToString();
            
                              _Article.CKeyWord = ds_execute2.Tables[0].Rows[0]["CKeyWord"].ToString();
            
                              _Article.EKeyWord = ds_execute2.Tables[0].Rows[0]["EKeyWord"].ToString();
            
                              _Article.CAbstract = ds_execute2.Tables[0].Rows[0]["CAbstract"].ToString();
            
                              _Article.EAbstract = ds_execute2.Tables[0].Rows[0]["EAbstract"].ToString();
            
                              _Article.Fund = ds_execute2.Tables[0].Rows[0]["Fund"].ToString();
            
                              _Article.DOI = ds_execute2.Tables[0].Rows[0]["DOI"].ToString();
            
                              _Article.ClassifyNum = ds_execute2.Tables[0].Rows[0]["ClassifyNum"].ToString();
            
                              _Article.JibiaoKeyWord = ds_execute2.Tables[0].Rows[0]["jibiaoKeyWord"].ToString();
            
                              _Article.JibiaoClassifyNum = ds_execute2.Tables[0].Rows[0]["jibiaoClassifyNum"].ToString();
            
                              _Article.AuthorString = ds_execute2.Tables[0].Rows[0]["AuthorString"].ToString();
            
                              _Article.WorkPlaceString = ds_execute2.Tables[0].Rows[0]["WorkPlaceString"].ToString();
            
                              _Article.FirstAuthor = ds_execute2.Tables[0].Rows[0]["FirstAuthor"].ToString();
            
                              _Article.InstitutionId = Convert.ToInt32(ds_execute2.Tables[0].Rows[0]["InstitutionId"]);
            
                              _Article.EAuthorString = ds_execute2.Tables[0].Rows[0]["EAuthorString"].ToString();
            
                              _Article.EWorkPlaceString = ds_execute2.Tables[0].Rows[0]["EWorkPlaceString"].ToString();
            
                              _Article.IsChinese = (short)ds_execute2.Tables[0].Rows[0]["isChinese"];
            
                  }
                  else
                  {return null;}
                  return _Article;
               }
               else
                   return null;
 
        }

        #endregion

		#endregion
	}
}
