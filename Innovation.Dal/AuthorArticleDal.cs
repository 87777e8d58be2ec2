/*
 * Maps the AuthorArticle link table between the AuthorArticle model and SQL Server through
 * SqlHelper. Every write goes through one stored procedure, and its @DataAction parameter picks
 * insert, update or delete. Each write has a plain form that uses Conn.SqlConn and a form that
 * runs inside a caller's SqlTransaction. Reads either fill a model from a matching row or return
 * raw DataSets, with id-ordered paging built by skipping a leading block of ids. Two lookups take
 * an ArticleId or AuthorId to the Article or Author record through their own procedures and build
 * that model column by column.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using log4net;
using Innovation.Model;
using Innovation.Common;

namespace Innovation.Dal
{
    /// <summary>
    /// The class keeps no fields, so each call stands alone and every database call goes through
    /// SqlHelper.
    /// </summary>
    public class AuthorArticleDal : Innovation.IDal.IAuthorArticleDal, Innovation.IDal.IAuthorArticleDalBase
    {
	#region Members
        
		/// <summary>
		/// 插入一个新的AuthorArticle记录
		/// </summary>
		/// <returns>返回重要参数，用于传给从表赋值用</returns>
        public int Create_AuthorArticleInsert(Innovation.Model.AuthorArticle _AuthorArticle)
        {
            // The same procedure serves all three writes, and @DataAction carries the
            // EnumDataAction value that selects the branch, so the names and types of these five
            // parameters must match the procedure's signature.
            string sp_name = "CreateUpdateDelete_AuthorArticle";
            SqlParameter[] parm ={
				new SqlParameter("@DataAction",SqlDbType.Int),
				new SqlParameter("@AuthorArticleID",SqlDbType.Int),
				new SqlParameter("@ArticleId",SqlDbType.Int),
				new SqlParameter("@AuthorId",SqlDbType.Int),
				new SqlParameter("@error",SqlDbType.SmallInt)};

			// AuthorArticleID is still sent on insert, with whatever value the model holds,
			// alongside the two foreign keys and the smallint error value.
			parm[0].Value = (int)EnumDataAction.Insert;
			parm[1].Value = _AuthorArticle.AuthorArticleID;
			parm[2].Value = _AuthorArticle.ArticleId;
			parm[3].Value = _AuthorArticle.AuthorId;
			parm[4].Value = _AuthorArticle.Error;
			
            // ExecuteScalar returns the first column of the first row the procedure selects; the
            // direct unboxing cast needs that value to be an int, so a null, a DBNull or another
            // numeric type throws instead of returning.
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure,sp_name, parm);
        }

		/// <summary>
		/// 插入一个新的AuthorArticle记录(事务相关)
		/// </summary>
		/// <returns>返回重要参数，用于传给从表赋值用</returns>
		public int Create_AuthorArticleInsert(SqlTransaction transaction, Innovation.Model.AuthorArticle _AuthorArticle)
        {
            string sp_name = "CreateUpdateDelete_AuthorArticle";
            SqlParameter[] parm ={
				new SqlParameter("@DataAction",SqlDbType.Int),
				new SqlParameter("@AuthorArticleID",SqlDbType.Int),
				new SqlParameter("@ArticleId",SqlDbType.Int),
				new SqlParameter("@AuthorId",SqlDbType.Int),
				new SqlParameter("@error",SqlDbType.SmallInt)};

			parm[0].Value = (int)EnumDataAction.Insert;
			parm[1].Value = _AuthorArticle.AuthorArticleID;
			parm[2].Value = _AuthorArticle.ArticleId;
			parm[3].Value = _AuthorArticle.AuthorId;
			parm[4].Value = _AuthorArticle.Error;
			
            // The command runs on the transaction's connection, so the new row commits or rolls
            // back with the caller's other work; the caller owns the transaction and must end it.
            return (int)SqlHelper.ExecuteScalar(transaction,CommandType.StoredProcedure, sp_name, parm);
        }

		/// <summary>
		/// 更新一个AuthorArticle记录
		/// </summary>
		/// <returns>返回受影响的行数</returns>
        public int Create_AuthorArticleUpdate(Innovation.Model.AuthorArticle _AuthorArticle)
        {
            string sp_name = "CreateUpdateDelete_AuthorArticle";
            SqlParameter[] parm ={
				new SqlParameter("@DataAction",SqlDbType.Int),
				new SqlParameter("@AuthorArticleID",SqlDbType.Int),
				new SqlParameter("@ArticleId",SqlDbType.Int),
				new SqlParameter("@AuthorId",SqlDbType.Int),
				new SqlParameter("@error",SqlDbType.SmallInt)};

			// These are the same five parameters as the insert, and only @DataAction differs, so
			// the procedure alone decides how the values are used for the update.
			parm[0].Value = (int)EnumDataAction.Update;
			parm[1].Value = _AuthorArticle.AuthorArticleID;
			parm[2].Value = _AuthorArticle.ArticleId;
			parm[3].Value = _AuthorArticle.AuthorId;
			parm[4].Value = _AuthorArticle.Error;
		
            // The result is ExecuteNonQuery's rows-affected count for the procedure call, not an
            // id as in the insert.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp_name, parm);
        }
	/// <summary>
		/// 更新一个AuthorArticle记录(事务相关)
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public int Create_AuthorArticleUpdate(SqlTransaction transaction, Innovation.Model.AuthorArticle _AuthorArticle)
        {
            string sp_name = "CreateUpdateDelete_AuthorArticle";
            SqlParameter[] parm ={
				new SqlParameter("@DataAction",SqlDbType.Int),
				new SqlParameter("@AuthorArticleID",SqlDbType.Int),
				new SqlParameter("@ArticleId",SqlDbType.Int),
				new SqlParameter("@AuthorId",SqlDbType.Int),
				new SqlParameter("@error",SqlDbType.SmallInt)};

			parm[0].Value = (int)EnumDataAction.Update;
			parm[1].Value = _AuthorArticle.AuthorArticleID;
			parm[2].Value = _AuthorArticle.ArticleId;
			parm[3].Value = _AuthorArticle.AuthorId;
			parm[4].Value = _AuthorArticle.Error;
		
            // Like the transactional insert, this update only takes effect if the caller commits
            // the transaction.
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure,sp_name, parm);
        }

		/// <summary>
		/// 依据指定的条件删除AuthorArticle中的记录信息
		/// </summary>
		/// <returns></returns>
        public int Create_AuthorArticleDelete(int AuthorArticleID)
        {
            string sp_name = "CreateUpdateDelete_AuthorArticle";
            // Only @DataAction and @AuthorArticleID are sent, so the procedure must give
            // @ArticleId, @AuthorId and @error default values, or SQL Server rejects the call for
            // missing parameters.
            SqlParameter[] parm ={
				new SqlParameter("@DataAction",SqlDbType.Int),
				new SqlParameter("@AuthorArticleID",SqlDbType.Int)};

			parm[0].Value = (int)EnumDataAction.Delete;
			parm[1].Value = AuthorArticleID;
		
            // This returns the rows-affected count that ExecuteNonQuery reports for the delete.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp_name, parm);
        }

		/// <summary>
		/// 依据指定的条件删除AuthorArticle中的记录信息(事务相关)
		/// </summary>
		/// <returns></returns>
		public int Create_AuthorArticleDelete(SqlTransaction transaction, int AuthorArticleID)
        {
            string sp_name = "CreateUpdateDelete_AuthorArticle";
            SqlParameter[] parm ={
				new SqlParameter("@DataAction",SqlDbType.Int),
				new SqlParameter("@AuthorArticleID",SqlDbType.Int)};

			parm[0].Value = (int)EnumDataAction.Delete;
			parm[1].Value = AuthorArticleID;
            // The delete runs inside the caller's transaction, so a later rollback by the caller
            // restores the row.
            return SqlHelper.ExecuteNonQuery(transaction,CommandType.StoredProcedure, sp_name, parm);
        }


		/// <summary>
        /// 利用DataRow对象,构造AuthorArticle对象
        /// </summary>
        /// <returns>返回赋值后的AuthorArticle对象</returns>
        public Innovation.Model.AuthorArticle Populate_AuthorArticle_FromDr(DataRow row)
        {
            Innovation.Model.AuthorArticle _AuthorArticle = new Innovation.Model.AuthorArticle();
			// A null row yields null rather than an empty model, so callers such as
			// Get_AuthorArticle can pass the result straight through.
			if (row != null)
			{
										// Convert.ToInt32 accepts any numeric column type but
										// throws InvalidCastException on DBNull, so the three id
										// columns must be non-null.
										_AuthorArticle.AuthorArticleID =  Convert.ToInt32(row["AuthorArticleID"]);
				_AuthorArticle.ArticleId =  Convert.ToInt32(row["ArticleId"]);
				_AuthorArticle.AuthorId =  Convert.ToInt32(row["AuthorId"]);
				// The error column is unboxed straight to short, so it must come back as a
				// non-null smallint; an int column or a DBNull throws here.
				_AuthorArticle.Error =  (short)row["error"];
			}
			else
			{
				return null;
			}
		    

			

            return _AuthorArticle;
        }

		 /// <summary>
        /// 获取指定的AuthorArticle的记录信息
        /// </summary>
        /// <returns></returns>
        public Innovation.Model.AuthorArticle Get_AuthorArticle(int authorArticleID)
        {
            // The id goes in as a typed parameter rather than into the SQL text, unlike the paging
            // queries below.
            SqlParameter[] parm ={
				new SqlParameter("@AuthorArticleID",SqlDbType.Int)};

			parm[0].Value = authorArticleID;
		    
            string strSql="select * from AuthorArticle where AuthorArticleID=@AuthorArticleID";
            DataSet da = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text,strSql, parm);
            // A DataSet with no tables is disposed and yields null.
            if (da.Tables.Count < 1)
            {
                da.Dispose();
                return null;
            }
			// An empty table also yields null, and if several rows matched, only the first is
			// mapped through Populate_AuthorArticle_FromDr.
			if (da.Tables[0].Rows.Count >= 1)
            {
				return Populate_AuthorArticle_FromDr(da.Tables[0].Rows[0]);
            }
			else
			{
				return null;
			}


        }

		/// <summary>
        /// 获取指定的AuthorArticle的记录信息(存放到DataSet对象中)
        /// </summary>
        /// <returns>DataSet对象，包含AuthorArticle中的所有字段信息</returns>
        public DataSet Get_AuthorArticleAll()
        {
            // This returns every row and column unfiltered, in no guaranteed order, since the
            // query has no ORDER BY.
            string strSql="select * from AuthorArticle";
            return  SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

		/// <summary>
        /// 依据开始的表的搜索字符串
        /// </summary>
        /// <param name="nStart">开始行</param>
        /// <returns>DataSet对象，包含AuthorArticle中的所有字段信息</returns>
		public DataSet Get_AuthorArticlesByStart(int nStart)
		{
			// Rows are skipped with NOT IN over the first nStart ids, taken in id order.
			string strSql = "Select *  from AuthorArticle as temp where temp.AuthorArticleID not in (select top " + nStart + " AuthorArticleID from AuthorArticle order by AuthorArticleID)";
			// nStart is written into the SQL text. With nStart 0 the subquery is empty and every
			// row comes back, while a negative value makes TOP invalid and the query fails. The
			// outer select has no ORDER BY, so the order of the result is up to the server.
			return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text,strSql);
		}
		/// <summary>
        /// 依据指定的获取条数以及指定的开始行
        /// </summary>
        /// <param name="nStart">开始行</param>
        /// <param name="nCount">获取行数</param>
        /// <returns></returns>
		public DataSet Get_AuthorArticlesByStart(int nStart, int nCount)
		{
			// For example, nStart 20 and nCount 10 skip the 20 smallest ids and return the next 10
			// in id order, that is, the 21st to 30th rows. nCount 0 returns an empty table, and a
			// page past the end returns fewer rows or none.
			string strSql = "Select top " + nCount + " *  from AuthorArticle as temp where temp.AuthorArticleID not in (select top " + nStart + " AuthorArticleID from AuthorArticle order by AuthorArticleID) order by AuthorArticleID";
			return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text,strSql);
		}

		
		
						/// <summary>
			/// 依据指定的表中的主键返回表的记录信息
			/// </summary>
			/// <returns></returns>
			public Innovation.Model.Article SelectFKByFK_AuthorArticle_ArticleFROMArticle(int  articleId)
			{

			// The procedure receives an article id, such as the ArticleId of a link row, and its
			// first result table is read as Article columns.
			string sp_name = "SelectFKByFK_AuthorArticle_Article";
			SqlParameter[] parm ={
				new SqlParameter("@ArticleId",SqlDbType.Int)
				};

			parm[0].Value = articleId;
			DataSet da = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp_name, parm);
            if (da.Tables.Count < 1)
            {
                da.Dispose();
                return null;
            }
			// Only a result of exactly one row builds an Article; zero rows or more than one
			// return null.
			if (da.Tables[0].Rows.Count == 1)
			{
				Innovation.Model.Article _Article = new Innovation.Model.Article();
				if (da.Tables[0].Rows[0] != null)
				{
					_Article.ArticleId =  Convert.ToInt32(da.Tables[0].Rows[0]["ArticleId"]);
					// String columns go through ToString, so a DBNull becomes an empty string,
					// while ArticleId, ACSId and InstitutionId use Convert.ToInt32 and throw on
					// DBNull.
					_Article.CArticleName =  da.Tables[0].Rows[0]["CArticleName"].ToString();
					_Article.EArticleName =  da.Tables[0].Rows[0]["EArticleName"].ToString();
					_Article.ArticleUrl =  da.Tables[0].Rows[0]["ArticleUrl"].ToString();
					_Article.ACSId =  Convert.ToInt32(da.Tables[0].Rows[0]["ACSId"]);
					_Article.JournalCName =  da.Tables[0].Rows[0]["JournalCName"].ToString();
					_Article.JournalEName =  da.Tables[0].Rows[0]["JournalEName"].ToString();
					_Article.Volume =  da.Tables[0].Rows[0]["Volume"].ToString();
					_Article.CKeyWord =  da.Tables[0].Rows[0]["CKeyWord"].ToString();
					_Article.EKeyWord =  da.Tables[0].Rows[0]["EKeyWord"].ToString();
					_Article.CAbstract =  da.Tables[0].Rows[0]["CAbstract"].ToString();
					_Article.EAbstract =  da.Tables[0].Rows[0]["EAbstract"].ToString();
					_Article.Fund =  da.Tables[0].Rows[0]["Fund"].ToString();
					_Article.DOI =  da.Tables[0].Rows[0]["DOI"].ToString();
					_Article.ClassifyNum =  da.Tables[0].Rows[0]["ClassifyNum"].ToString();
					// The column names jibiaoKeyWord and jibiaoClassifyNum differ in case from the
					// properties, so a rename on either side must update this mapping.
					_Article.JibiaoKeyWord =  da.Tables[0].Rows[0]["jibiaoKeyWord"].ToString();
					_Article.JibiaoClassifyNum =  da.Tables[0].Rows[0]["jibiaoClassifyNum"].ToString();
					_Article.AuthorString =  da.Tables[0].Rows[0]["AuthorString"].ToString();
					_Article.WorkPlaceString =  da.Tables[0].Rows[0]["WorkPlaceString"].ToString();
					_Article.FirstAuthor =  da.Tables[0].Rows[0]["FirstAuthor"].ToString();
					_Article.InstitutionId =  Convert.ToInt32(da.Tables[0].Rows[0]["InstitutionId"]);
					_Article.EAuthorString =  da.Tables[0].Rows[0]["EAuthorString"].ToString();
					_Article.EWorkPlaceString =  da.Tables[0].Rows[0]["EWorkPlaceString"].ToString();
					// isChinese is unboxed directly to short, so it must come back as a non-null
					// smallint, or the cast throws.
					_Article.IsChinese =  (short)da.Tables[0].Rows[0]["isChinese"];
				}
				else
				{
				    return null;
				}
				return _Article;
			}
			else
			{
				return null;
			}
			}
		
						/// <summary>
			/// 依据指定的表中的主键返回表的记录信息
			/// </summary>
			/// <returns></returns>
			public Innovation.Model.Author SelectFKByFK_AuthorArticle_AuthorFROMAuthor(int  authorId)
			{

			// This lookup has the same shape as the article lookup, but uses the author procedure
			// and the @AuthorId parameter.
			string sp_name = "SelectFKByFK_AuthorArticle_Author";
			SqlParameter[] parm ={
				new SqlParameter("@AuthorId",SqlDbType.Int)
				};

			parm[0].Value = authorId;
			DataSet da = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp_name, parm);
            if (da.Tables.Count < 1)
            {
                da.Dispose();
                return null;
            }
			// Again, exactly one row is required; any other count returns null.
			if (da.Tables[0].Rows.Count == 1)
			{
				Innovation.Model.Author _Author = new Innovation.Model.Author();
				if (da.Tables[0].Rows[0] != null)
				{
					_Author.AuthorId =  Convert.ToInt32(da.Tables[0].Rows[0]["AuthorId"]);
					// Every column after AuthorId is mapped with ToString, so nulls become empty
					// strings, and only a DBNull AuthorId throws.
					_Author.AuthorName =  da.Tables[0].Rows[0]["AuthorName"].ToString();
					_Author.Alias =  da.Tables[0].Rows[0]["Alias"].ToString();
					_Author.AuthorWorkPlace =  da.Tables[0].Rows[0]["AuthorWorkPlace"].ToString();
					// The IMS_ column names differ from the IMSAuthor property names, so a rename
					// on either side must update these lines.
					_Author.IMSAuthorPost =  da.Tables[0].Rows[0]["IMS_AuthorPost"].ToString();
					_Author.IMSAuthorPosition =  da.Tables[0].Rows[0]["IMS_AuthorPosition"].ToString();
					_Author.IMSAuthorAdress =  da.Tables[0].Rows[0]["IMS_AuthorAdress"].ToString();
					_Author.IMSAuthorTel =  da.Tables[0].Rows[0]["IMS_AuthorTel"].ToString();
					_Author.IMSAuthorFac =  da.Tables[0].Rows[0]["IMS_AuthorFac"].ToString();
					_Author.IMSAuthorEmail =  da.Tables[0].Rows[0]["IMS_AuthorEmail"].ToString();
					_Author.IMSAuthorPhoto =  da.Tables[0].Rows[0]["IMS_AuthorPhoto"].ToString();
					_Author.IMSAuthorBlog =  da.Tables[0].Rows[0]["IMS_AuthorBlog"].ToString();
					_Author.IMSAuthorResearchField =  da.Tables[0].Rows[0]["IMS_AuthorResearchField"].ToString();
					_Author.IMSAuthorResume =  da.Tables[0].Rows[0]["IMS_AuthorResume"].ToString();
				}
				else
				{
				    return null;
				}
				return _Author;
			}
			else
			{
				return null;
			}
			}
		#endregion
    }
}
