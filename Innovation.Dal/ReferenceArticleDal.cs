/*
 * Reads and writes the ReferenceArticle table through SqlHelper, converting between its rows and
 * ReferenceArticle models. Insert, update and delete share one stored procedure chosen by
 * @DataAction, and each has an overload that runs on Conn.SqlConn and one that runs on a caller's
 * SqlTransaction. A lookup by ReferenceArticleId runs inline SQL and maps its first row with
 * Populate_ReferenceArticle_FromDr, and the listing methods return raw DataSets. Two more lookups
 * call stored procedures to load the Article model for an articleId and the ReferenceArticleType
 * model for a rATId, building each field by field and returning null unless exactly one row comes
 * back.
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
	/// ReferenceArticleDal  数据库访问业务类，负责对数据库中ReferenceArticle表进行操作
	/// </summary>
	public class ReferenceArticleDal : IReferenceArticleDal, IReferenceArticleDalBase
	{
		/// <summary>
		///ReferenceArticleDal  构造函数
		/// </summary>
		public ReferenceArticleDal()
		{
		}
		/// <summary>
		///数据插入ReferenceArticle处理函数.
		/// </summary>
		/// <param name="_ReferenceArticle">待插入的ReferenceArticle模型实例</param>
		/// <returns>操作是否成功</returns>
		public int Create_ReferenceArticleInsert(ReferenceArticle _ReferenceArticle)
		{	
			// Every write method in this class sends its values to this one procedure, and
			// @DataAction alone decides whether it inserts, updates or deletes.
			string CommandText = "CreateUpdateDelete_ReferenceArticle";
			
			// The array order sets the indexes used below: action first, then the key, the two
			// foreign keys, and the four text columns.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@ReferenceArticleId", SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@RATId", SqlDbType.Int),
					new SqlParameter("@RAName", SqlDbType.VarChar),
					new SqlParameter("@RAUrl", SqlDbType.VarChar),
					new SqlParameter("@RAAuthor", SqlDbType.VarChar),
					new SqlParameter("@RAOther", SqlDbType.VarChar)};
			// Indexes must match the array above one for one; shifting a parameter without moving
			// its assignment would send a value under the wrong name.
			parameters[0].Value = (int)EnumDataAction.Insert;
								// The key is sent even on insert, so whatever value the model
								// holds is passed to the procedure.
								parameters[1].Value = _ReferenceArticle.ReferenceArticleId;
					parameters[2].Value = _ReferenceArticle.ArticleId;
					parameters[3].Value = _ReferenceArticle.RATId;
					parameters[4].Value = _ReferenceArticle.RAName;
					parameters[5].Value = _ReferenceArticle.RAUrl;
					parameters[6].Value = _ReferenceArticle.RAAuthor;
					parameters[7].Value = _ReferenceArticle.RAOther;
			
			// The (int) cast unboxes the first column of the first row the procedure selects; a
			// null result or a non-int value such as a decimal makes the cast throw.
			return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		/// Same insert, run through SqlHelper on the caller's transaction so it commits or rolls
		/// back together with the caller's other statements; the caller keeps ownership of the
		/// transaction.
		/// </summary>
		public int Create_ReferenceArticleInsert(SqlTransaction transaction, ReferenceArticle _ReferenceArticle)
		{	
			string CommandText = "CreateUpdateDelete_ReferenceArticle";
			
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@ReferenceArticleId", SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@RATId", SqlDbType.Int),
					new SqlParameter("@RAName", SqlDbType.VarChar),
					new SqlParameter("@RAUrl", SqlDbType.VarChar),
					new SqlParameter("@RAAuthor", SqlDbType.VarChar),
					new SqlParameter("@RAOther", SqlDbType.VarChar)};
			parameters[0].Value = (int)EnumDataAction.Insert;
									parameters[1].Value = _ReferenceArticle.ReferenceArticleId;
							parameters[2].Value = _ReferenceArticle.ArticleId;
							parameters[3].Value = _ReferenceArticle.RATId;
							parameters[4].Value = _ReferenceArticle.RAName;
							parameters[5].Value = _ReferenceArticle.RAUrl;
							parameters[6].Value = _ReferenceArticle.RAAuthor;
							parameters[7].Value = _ReferenceArticle.RAOther;
			
			// The same unboxing rule as the plain insert applies to the scalar read inside the
			// transaction.
			return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		///ReferenceArticle表更新操作函数
		/// </summary>
		/// <param name="_ReferenceArticle">待更新的ReferenceArticle模型实例</param>
		/// <returns>操作是否成功，如果ok返回1，没有返回0</returns>
		public int Create_ReferenceArticleUpdate(ReferenceArticle _ReferenceArticle)
		{
			// Update builds the identical eight-parameter list; only the action value differs from
			// insert.
			string CommandText = "CreateUpdateDelete_ReferenceArticle";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@ReferenceArticleId", SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@RATId", SqlDbType.Int),
					new SqlParameter("@RAName", SqlDbType.VarChar),
					new SqlParameter("@RAUrl", SqlDbType.VarChar),
					new SqlParameter("@RAAuthor", SqlDbType.VarChar),
					new SqlParameter("@RAOther", SqlDbType.VarChar)};
			parameters[0].Value = (int)EnumDataAction.Update;
					// The key tells the procedure which row to change, while the other seven
					// values are sent exactly as they stand on the model.
					parameters[1].Value = _ReferenceArticle.ReferenceArticleId;
					parameters[2].Value = _ReferenceArticle.ArticleId;
					parameters[3].Value = _ReferenceArticle.RATId;
					parameters[4].Value = _ReferenceArticle.RAName;
					parameters[5].Value = _ReferenceArticle.RAUrl;
					parameters[6].Value = _ReferenceArticle.RAAuthor;
					parameters[7].Value = _ReferenceArticle.RAOther;
				
			// Returns the count ExecuteNonQuery reports for the procedure, which the caller uses
			// to judge success.
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		/// Transactional update with the same parameters and the same returned count, run on the
		/// caller's transaction.
		/// </summary>
		public int Create_ReferenceArticleUpdate(SqlTransaction transaction, ReferenceArticle _ReferenceArticle)
		{
			string CommandText = "CreateUpdateDelete_ReferenceArticle";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@ReferenceArticleId", SqlDbType.Int),
					new SqlParameter("@ArticleId", SqlDbType.Int),
					new SqlParameter("@RATId", SqlDbType.Int),
					new SqlParameter("@RAName", SqlDbType.VarChar),
					new SqlParameter("@RAUrl", SqlDbType.VarChar),
					new SqlParameter("@RAAuthor", SqlDbType.VarChar),
					new SqlParameter("@RAOther", SqlDbType.VarChar)};
			parameters[0].Value = (int)EnumDataAction.Update;
					parameters[1].Value = _ReferenceArticle.ReferenceArticleId;
					parameters[2].Value = _ReferenceArticle.ArticleId;
					parameters[3].Value = _ReferenceArticle.RATId;
					parameters[4].Value = _ReferenceArticle.RAName;
					parameters[5].Value = _ReferenceArticle.RAUrl;
					parameters[6].Value = _ReferenceArticle.RAAuthor;
					parameters[7].Value = _ReferenceArticle.RAOther;
				
			return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		///ReferenceArticle表删除操作函数
		/// </summary>
		/// <param name="ReferenceArticleId">待删除的主键值ReferenceArticleId</param>
		/// <returns>操作是否成功，如果ok返回1，没有返回0</returns>
		public int Create_ReferenceArticleDelete(int ReferenceArticleId)
		{
			// Delete shares the procedure but sends only two parameters.
			string CommandText = "CreateUpdateDelete_ReferenceArticle";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@ReferenceArticleId", SqlDbType.Int)};
			// @DataAction 2 selects delete. Only the key is sent, so the procedure must give the
			// other parameters defaults.
			parameters[0].Value = (int)EnumDataAction.Delete;
				// The key is the only row selector for the delete.
				parameters[1].Value = ReferenceArticleId;
				
			// A key that matches no row gives back the reported count rather than an error.
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, CommandText, parameters);
		}
		/// <summary>
		/// Transactional form of the delete, with the same two parameters.
		/// </summary>
		public int Create_ReferenceArticleDelete(SqlTransaction transaction, int ReferenceArticleId)
		{
			string CommandText = "CreateUpdateDelete_ReferenceArticle";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
					new SqlParameter("@ReferenceArticleId", SqlDbType.Int)};
			parameters[0].Value = (int)EnumDataAction.Delete;
				parameters[1].Value = ReferenceArticleId;
				
			return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, CommandText, parameters);
		}
		
		/// <summary>
		///表ReferenceArticle的ReferenceArticle模型实例填充函数
		/// </summary>
		/// <param name="row">数据行实例</param>
		/// <returns>ReferenceArticle模型实例</returns>
		
		public ReferenceArticle Populate_ReferenceArticle_FromDr(DataRow row){
			// The model is created up front, but a null row discards it and returns null.
			ReferenceArticle _ReferenceArticle = new ReferenceArticle();
		



					
		if (row != null) {





						
			// The three integer columns use Convert.ToInt32, which throws on DBNull, so every one
			// of them must hold a value for the row to map.
			_ReferenceArticle.ReferenceArticleId = Convert.ToInt32(row["ReferenceArticleId"]);

			_ReferenceArticle.ArticleId = Convert.ToInt32(row["ArticleId"]);

			_ReferenceArticle.RATId = Convert.ToInt32(row["RATId"]);

			// The four text columns go through ToString, so a DBNull in any of them becomes an
			// empty string, not null.
			_ReferenceArticle.RAName = row["RAName"].ToString();

			_ReferenceArticle.RAUrl = row["RAUrl"].ToString();

			_ReferenceArticle.RAAuthor = row["RAAuthor"].ToString();

			_ReferenceArticle.RAOther = row["RAOther"].ToString();




		}else{
			return null;
		}
			return _ReferenceArticle;
		}
		
		/// <summary>
		///ReferenceArticle表 主键数据获取ReferenceArticle模型实例的函数
		/// </summary>
		/// <param name="referenceArticleId">主键条件值</param>
		/// <returns>ReferenceArticle模型实例</returns>
		
		public ReferenceArticle Get_ReferenceArticle(int referenceArticleId){
			// The key is bound as a typed int parameter, so the query text stays constant.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@ReferenceArticleId", SqlDbType.Int)					};
						parameters[0].Value = referenceArticleId;
			
			String sql = "select * from ReferenceArticle where ReferenceArticleId=@ReferenceArticleId";
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql,parameters);
			// No table in the result gives null after the DataSet is disposed.
			if(ds.Tables.Count<1){
			   ds.Dispose();
			   return null;
			}
			// Only the first row is mapped, and a key that matches nothing yields null.
			if(ds.Tables[0].Rows.Count>=1)
			{
			   return Populate_ReferenceArticle_FromDr(ds.Tables[0].Rows[0]);			
			}else{
				return null;
			}
		}
		
		
		
		/// <summary>
		///ReferenceArticle表检索所有数据的函数
		/// </summary>
		/// <returns>存储ReferenceArticle表数据的数据集实例</returns>
		public DataSet Get_ReferenceArticleAll() {
			//构造检索所有ReferenceArticle数据的查询字符串
			String sql = "select * from ReferenceArticle";
			//查询返回DataSet数据集实例
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}
		
		/// <summary>
		///ReferenceArticle表检索从nStart开始索引数据开始的所有数据的函数
		/// </summary>
		/// <param name="nStart">起始索引</param>
		/// <returns>存储ReferenceArticle表数据的数据集实例</returns>
		public DataSet Get_ReferenceArticlesByStart(int nStart) {
			//构造检索ReferenceArticle表所有的数据的查询字符串

			String sql = "Select *  from ReferenceArticle as temp" +
						" where temp.ReferenceArticleId not in" +
						" (select top " + nStart.ToString() + " ReferenceArticleId from ReferenceArticle order by ReferenceArticleId)";
			//查询返回DataSet数据集实例
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}			
		
		/// <summary>
		///ReferenceArticle表检索从nStart开始索引数据开始的所有数据的函数
		/// </summary>
		/// <param name="nStart">起始索引</param>
		/// <param name="nCount"> n</param>
		/// <returns>存储ReferenceArticle表数据的数据集实例</returns>
		public DataSet Get_ReferenceArticlesByStart(int nStart, int nCount) {
			//构造检索ReferenceArticle表所有的数据的查询字符串
			String sql = "Select top "+nCount+" *  from ReferenceArticle as temp" +
						" where temp.ReferenceArticleId not in" +
						" (select top " + nStart.ToString() + " ReferenceArticleId from ReferenceArticle order by ReferenceArticleId) order by ReferenceArticleId";
			//查询返回DataSet数据集实例
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}
		#region 外键检索
					



		/// <summary>
		///表ReferenceArticle关于 FK_ReferenceArticle_R_Article 的Article模型实例填充函数
		/// </summary>
		/// <param name="articleId">外键条件值</param>
		/// <returns>Article模型实例</returns>
		
		public Innovation.Model.Article SelectFKByFK_FeferenceArticle_R_ArticleFROMArticle(int articleId){
			// The article key is passed to the procedure under the same name it has in
			// ReferenceArticle.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@ArticleId", SqlDbType.Int)					};
						parameters[0].Value = articleId;
			
			string CommandText = "SelectFKByFK_FeferenceArticle_R_Article";
			// The procedure is expected to return the Article columns read below; a missing column
			// makes the DataRow indexer throw.
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure,CommandText,parameters);
			if(ds.Tables.Count<1){
			   ds.Dispose();
			   return null;
			}
			// Exactly one row is required: zero rows and two or more rows both return null, so a
			// duplicate match can't be told apart from no match.
			if(ds.Tables[0].Rows.Count==1)
			{ 
						Innovation.Model.Article _Article = new Innovation.Model.Article();
					

	




				// Every field below reads Rows[0] again instead of a local row variable; all of
				// them refer to the same single row.
				if(ds.Tables[0].Rows[0]!=null){



						
					// The three integer columns (ArticleId, ACSId and InstitutionId) use
					// Convert.ToInt32, so a DBNull in any of them throws.
					_Article.ArticleId = Convert.ToInt32(ds.Tables[0].Rows[0]["ArticleId"]);

					// Text columns use ToString, so DBNull values arrive as empty strings.
					_Article.CArticleName = ds.Tables[0].Rows[0]["CArticleName"].ToString();

					_Article.EArticleName = ds.Tables[0].Rows[0]["EArticleName"].ToString();

					_Article.ArticleUrl = ds.Tables[0].Rows[0]["ArticleUrl"].ToString();

					_Article.ACSId = Convert.ToInt32(ds.Tables[0].Rows[0]["ACSId"]);

					_Article.JournalCName = ds.Tables[0].Rows[0]["JournalCName"].ToString();

					_Article.JournalEName = ds.Tables[0].Rows[0]["JournalEName"].ToString();

					_Article.Volume = ds.Tables[0].Rows[0]["Volume"].ToString();

					_Article.CKeyWord = ds.Tables[0].Rows[0]["CKeyWord"].ToString();

					_Article.EKeyWord = ds.Tables[0].Rows[0]["EKeyWord"].ToString();

					_Article.CAbstract = ds.Tables[0].Rows[0]["CAbstract"].ToString();

					_Article.EAbstract = ds.Tables[0].Rows[0]["EAbstract"].ToString();

					_Article.Fund = ds.Tables[0].Rows[0]["Fund"].ToString();

					_Article.DOI = ds.Tables[0].Rows[0]["DOI"].ToString();

					_Article.ClassifyNum = ds.Tables[0].Rows[0]["ClassifyNum"].ToString();

					// The column names here are spelled with a lower-case first letter while the
					// model properties are capitalized; DataRow column lookup ignores case, so
					// both spellings read the same column.
					_Article.JibiaoKeyWord = ds.Tables[0].Rows[0]["jibiaoKeyWord"].ToString();

					_Article.JibiaoClassifyNum = ds.Tables[0].Rows[0]["jibiaoClassifyNum"].ToString();

					_Article.AuthorString = ds.Tables[0].Rows[0]["AuthorString"].ToString();

					_Article.WorkPlaceString = ds.Tables[0].Rows[0]["WorkPlaceString"].ToString();

					_Article.FirstAuthor = ds.Tables[0].Rows[0]["FirstAuthor"].ToString();

					_Article.InstitutionId = Convert.ToInt32(ds.Tables[0].Rows[0]["InstitutionId"]);

					_Article.EAuthorString = ds.Tables[0].Rows[0]["EAuthorString"].ToString();

					_Article.EWorkPlaceString = ds.Tables[0].Rows[0]["EWorkPlaceString"].ToString();

					// This is a direct unboxing cast, not a conversion, so isChinese must come
					// back as a smallint; an int, a bit or a DBNull value throws
					// InvalidCastException or NullReferenceException.
					_Article.IsChinese = (short)ds.Tables[0].Rows[0]["isChinese"];




				}else{
					return null;
				}
				// The model is returned only after every field has been read, so a failure on any
				// column leaves the caller with an exception and no partial model.
				return _Article;		
			}else{
				return null;
			}
		}
		
		/// <summary>
		///表ReferenceArticle关于 FK_ReferenceArticle_R_ReferenceArticleType 的ReferenceArticleType模型实例填充函数
		/// </summary>
		/// <param name="rATId">外键条件值</param>
		/// <returns>ReferenceArticleType模型实例</returns>
		
		public Innovation.Model.ReferenceArticleType SelectFKByFK_ReferenceArticle_R_ReferenceArticleTypeFROMReferenceArticleType(int rATId){
			// The type key is passed to the procedure under the same name as the RATId column.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@RATId", SqlDbType.Int)					};
						parameters[0].Value = rATId;
			
			string CommandText = "SelectFKByFK_ReferenceArticle_R_ReferenceArticleType";
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure,CommandText,parameters);
			if(ds.Tables.Count<1){
			   ds.Dispose();
			   return null;
			}
			// Only a single matching row is accepted; any other count returns null.
			if(ds.Tables[0].Rows.Count==1)
			{ 
						Innovation.Model.ReferenceArticleType _ReferenceArticleType = new Innovation.Model.ReferenceArticleType();
					
				if(ds.Tables[0].Rows[0]!=null){



						
					// RATId must be non-null for Convert.ToInt32, while a null RATName becomes an
					// empty string.
					_ReferenceArticleType.RATId = Convert.ToInt32(ds.Tables[0].Rows[0]["RATId"]);

					_ReferenceArticleType.RATName = ds.Tables[0].Rows[0]["RATName"].ToString();




				}else{
					return null;
				}
				// The result holds just the two columns read above; any other columns the
				// procedure returns are ignored.
				return _ReferenceArticleType;		
			}else{
				return null;
			}
		}
		
		#endregion



	}
}
