/*
 * Moves article data between the Article model and a SQL Server database through SqlHelper.
 * Insert, update and delete all call one stored procedure, CreateUpdateDelete_Article. They differ
 * only in the @DataAction code they send and in how many parameters they pass. Each of the three
 * has an overload that runs on a caller's SqlTransaction instead of Conn.SqlConn. Reads work the
 * other way: a text query or a lookup procedure fills a DataSet, and each row is copied field by
 * field into a model object, with Populate_Article_FromDr doing this for Article rows. The class
 * keeps no state between calls, and the single-entity and related-row lookups return null rather
 * than an empty result when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Innovation.IDal;
using Innovation.Model;
using Innovation.Common;
using Innovation.Dal;
using System.Data;
using System.Data.SqlClient;

namespace Innovation.Dal
{
    /// <summary>
    /// Holds no fields and has only an empty constructor, so every method depends only on its
    /// arguments and the database it reaches.
    /// </summary>
    public class ArticleDal:IArticleDal, IArticleDalBase
    {
        #region 初始化文章DAL实例化==public ArticleDal()
        /// <summary>
        /// 初始化文章DAL实例化
        /// </summary>
        public ArticleDal() { }
        #endregion

        #region 文章模块数据接口 增==public int Create_ArticleInsert(Innovation.Model.Article _Article)
        /// <summary>
        /// 文章模块数据接口 增
        /// </summary>
        /// <param name="_Article">文章实体类</param>
        /// <returns>返回首行首列的值</returns>
        public int Create_ArticleInsert(Innovation.Model.Article _Article)
        {
            // Insert and update send the same 25 parameters in the same order, and the only value
            // that differs between them is @DataAction. That code is therefore the only thing that
            // tells the shared procedure which operation to perform.
            string pro = "CreateUpdateDelete_Article";

            // Parameters bind to the procedure by name, not by position. The order here matters
            // only for the prams[i] assignments below, where each index must point at the right
            // property. Adding a column means adding it at the same index in all four copies of
            // this list: insert and update, each with and without a transaction.
            SqlParameter[] prams = 
			{
                new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@ArticleId", SqlDbType.Int),
				new SqlParameter("@CArticleName", SqlDbType.VarChar),
				new SqlParameter("@EArticleName", SqlDbType.VarChar),
				new SqlParameter("@ArticleUrl", SqlDbType.VarChar),
				new SqlParameter("@ACSId", SqlDbType.Int),
				new SqlParameter("@JournalCName", SqlDbType.VarChar),
				new SqlParameter("@JournalEName", SqlDbType.VarChar),
				new SqlParameter("@Volume", SqlDbType.VarChar),
				new SqlParameter("@CKeyWord", SqlDbType.VarChar),
				new SqlParameter("@EKeyWord", SqlDbType.VarChar),
				new SqlParameter("@CAbstract", SqlDbType.VarChar),
				new SqlParameter("@EAbstract", SqlDbType.VarChar),
				new SqlParameter("@Fund", SqlDbType.VarChar),
				new SqlParameter("@DOI", SqlDbType.VarChar),
				new SqlParameter("@ClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@jibiaoKeyWord", SqlDbType.VarChar),
				new SqlParameter("@jibiaoClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@AuthorString", SqlDbType.VarChar),
				new SqlParameter("@WorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@FirstAuthor", SqlDbType.VarChar),
				new SqlParameter("@InstitutionId", SqlDbType.Int),
				new SqlParameter("@EAuthorString", SqlDbType.VarChar),
				new SqlParameter("@EWorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@isChinese", SqlDbType.SmallInt)
			};

            // The enum member is cast to int to match the SqlDbType.Int parameter. ArticleId is
            // sent on insert as well, carrying whatever value the model holds at that moment.
            prams[0].Value = (int)EnumDataAction.Insert;
            prams[1].Value = _Article.ArticleId;
            // If a string property is null, its parameter's Value is left null. ADO.NET treats
            // that as not supplied rather than as SQL NULL, so either the procedure's default for
            // that parameter is used or the call fails.
            prams[2].Value = _Article.CArticleName;
            prams[3].Value = _Article.EArticleName;
            prams[4].Value = _Article.ArticleUrl;
            prams[5].Value = _Article.ACSId;
            prams[6].Value = _Article.JournalCName;
            prams[7].Value = _Article.JournalEName;
            prams[8].Value = _Article.Volume;
            prams[9].Value = _Article.CKeyWord;
            prams[10].Value = _Article.EKeyWord;
            prams[11].Value = _Article.CAbstract;
            prams[12].Value = _Article.EAbstract;
            prams[13].Value = _Article.Fund;
            prams[14].Value = _Article.DOI;
            prams[15].Value = _Article.ClassifyNum;
            prams[16].Value = _Article.JibiaoKeyWord;
            prams[17].Value = _Article.JibiaoClassifyNum;
            prams[18].Value = _Article.AuthorString;
            prams[19].Value = _Article.WorkPlaceString;
            prams[20].Value = _Article.FirstAuthor;
            prams[21].Value = _Article.InstitutionId;
            prams[22].Value = _Article.EAuthorString;
            prams[23].Value = _Article.EWorkPlaceString;
            // IsChinese goes out as SmallInt, the same 16-bit type that Populate_Article_FromDr
            // unboxes the isChinese column to when reading it back.
            prams[24].Value = _Article.IsChinese;

            // ExecuteScalar yields the first column of the first row, and the (int) cast unboxes
            // it. The procedure must therefore put an int there: a null or a value of another
            // numeric type, such as decimal, throws instead of converting. For example, a first
            // cell holding 42 returns 42.
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
        }
        #endregion

        #region 文章模块数据接口 增==public int Create_ArticleInsert(SqlTransaction transaction,Innovation.Model.Article _Article)
        /// <summary>
        /// 文章模块数据接口 增
        /// </summary>
        /// <param name="_Article">文章实体类</param>
        /// <param name="transaction">数据连接事例</param>
        /// <returns>返回首行首列的值</returns>
        public int Create_ArticleInsert(SqlTransaction transaction, Innovation.Model.Article _Article)
        {
            // Builds exactly the same procedure call as the connection-based insert above; only
            // the final call differs.
            string pro = "CreateUpdateDelete_Article";

            SqlParameter[] prams = 
			{
                new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@ArticleId", SqlDbType.Int),
				new SqlParameter("@CArticleName", SqlDbType.VarChar),
				new SqlParameter("@EArticleName", SqlDbType.VarChar),
				new SqlParameter("@ArticleUrl", SqlDbType.VarChar),
				new SqlParameter("@ACSId", SqlDbType.Int),
				new SqlParameter("@JournalCName", SqlDbType.VarChar),
				new SqlParameter("@JournalEName", SqlDbType.VarChar),
				new SqlParameter("@Volume", SqlDbType.VarChar),
				new SqlParameter("@CKeyWord", SqlDbType.VarChar),
				new SqlParameter("@EKeyWord", SqlDbType.VarChar),
				new SqlParameter("@CAbstract", SqlDbType.VarChar),
				new SqlParameter("@EAbstract", SqlDbType.VarChar),
				new SqlParameter("@Fund", SqlDbType.VarChar),
				new SqlParameter("@DOI", SqlDbType.VarChar),
				new SqlParameter("@ClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@jibiaoKeyWord", SqlDbType.VarChar),
				new SqlParameter("@jibiaoClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@AuthorString", SqlDbType.VarChar),
				new SqlParameter("@WorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@FirstAuthor", SqlDbType.VarChar),
				new SqlParameter("@InstitutionId", SqlDbType.Int),
				new SqlParameter("@EAuthorString", SqlDbType.VarChar),
				new SqlParameter("@EWorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@isChinese", SqlDbType.SmallInt)
			};

            prams[0].Value = (int)EnumDataAction.Insert;
            prams[1].Value = _Article.ArticleId;
            prams[2].Value = _Article.CArticleName;
            prams[3].Value = _Article.EArticleName;
            prams[4].Value = _Article.ArticleUrl;
            prams[5].Value = _Article.ACSId;
            prams[6].Value = _Article.JournalCName;
            prams[7].Value = _Article.JournalEName;
            prams[8].Value = _Article.Volume;
            prams[9].Value = _Article.CKeyWord;
            prams[10].Value = _Article.EKeyWord;
            prams[11].Value = _Article.CAbstract;
            prams[12].Value = _Article.EAbstract;
            prams[13].Value = _Article.Fund;
            prams[14].Value = _Article.DOI;
            prams[15].Value = _Article.ClassifyNum;
            prams[16].Value = _Article.JibiaoKeyWord;
            prams[17].Value = _Article.JibiaoClassifyNum;
            prams[18].Value = _Article.AuthorString;
            prams[19].Value = _Article.WorkPlaceString;
            prams[20].Value = _Article.FirstAuthor;
            prams[21].Value = _Article.InstitutionId;
            prams[22].Value = _Article.EAuthorString;
            prams[23].Value = _Article.EWorkPlaceString;
            prams[24].Value = _Article.IsChinese;

            // Passing the transaction runs the insert on that transaction's connection, so it
            // commits or rolls back together with the caller's other work. Nothing in this method
            // commits.
            return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, pro, prams);
        }
        #endregion

        #region 文章模块数据接口 改==public int Create_ArticleUpdate(Innovation.Model.Article _Article)
        /// <summary>
        /// 文章模块数据接口 改
        /// </summary>
        /// <param name="_Article">文章实体类</param>
        /// <returns>返回影响行数</returns>
        public int Create_ArticleUpdate(Innovation.Model.Article _Article)
        {
            // Same procedure and the same parameter list as insert; the action code and the return
            // value are what change.
            string pro = "CreateUpdateDelete_Article";

            SqlParameter[] prams = 
			{
                new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@ArticleId", SqlDbType.Int),
				new SqlParameter("@CArticleName", SqlDbType.VarChar),
                new SqlParameter("@EArticleName", SqlDbType.VarChar),
				new SqlParameter("@ArticleUrl", SqlDbType.VarChar),
				new SqlParameter("@ACSId", SqlDbType.Int),
				new SqlParameter("@JournalCName", SqlDbType.VarChar),
				new SqlParameter("@JournalEName", SqlDbType.VarChar),
				new SqlParameter("@Volume", SqlDbType.VarChar),
				new SqlParameter("@CKeyWord", SqlDbType.VarChar),
                new SqlParameter("@EKeyWord", SqlDbType.VarChar),
				new SqlParameter("@CAbstract", SqlDbType.VarChar),
				new SqlParameter("@EAbstract", SqlDbType.VarChar),
				new SqlParameter("@Fund", SqlDbType.VarChar),
				new SqlParameter("@DOI", SqlDbType.VarChar),
				new SqlParameter("@ClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@jibiaoKeyWord", SqlDbType.VarChar),
				new SqlParameter("@jibiaoClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@AuthorString", SqlDbType.VarChar),
				new SqlParameter("@WorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@FirstAuthor", SqlDbType.VarChar),
				new SqlParameter("@InstitutionId", SqlDbType.Int),
				new SqlParameter("@EAuthorString", SqlDbType.VarChar),
				new SqlParameter("@EWorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@isChinese", SqlDbType.SmallInt)
			};

            // Every column is sent, not only the changed ones, so the model passed in must carry
            // the article's full current data. Get_Article returns a model filled from the stored
            // row that can be edited and passed back here.
            prams[0].Value = (int)EnumDataAction.Update;
            prams[1].Value = _Article.ArticleId;
            prams[2].Value = _Article.CArticleName;
            prams[3].Value = _Article.EArticleName;
            prams[4].Value = _Article.ArticleUrl;
            prams[5].Value = _Article.ACSId;
            prams[6].Value = _Article.JournalCName;
            prams[7].Value = _Article.JournalEName;
            prams[8].Value = _Article.Volume;
            prams[9].Value = _Article.CKeyWord;
            prams[10].Value = _Article.EKeyWord;
            prams[11].Value = _Article.CAbstract;
            prams[12].Value = _Article.EAbstract;
            prams[13].Value = _Article.Fund;
            prams[14].Value = _Article.DOI;
            prams[15].Value = _Article.ClassifyNum;
            prams[16].Value = _Article.JibiaoKeyWord;
            prams[17].Value = _Article.JibiaoClassifyNum;
            prams[18].Value = _Article.AuthorString;
            prams[19].Value = _Article.WorkPlaceString;
            prams[20].Value = _Article.FirstAuthor;
            prams[21].Value = _Article.InstitutionId;
            prams[22].Value = _Article.EAuthorString;
            prams[23].Value = _Article.EWorkPlaceString;
            prams[24].Value = _Article.IsChinese;

            // ExecuteNonQuery returns the number of rows affected, so 0 means no row matched
            // ArticleId. If the procedure switches row counting off, the result is -1 whatever
            // happened.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
        }
        #endregion

        #region 文章模块数据接口 改==public int Create_ArticleUpdate(SqlTransaction transaction,Innovation.Model.Article _Article)
        /// <summary>
        /// 文章模块数据接口 改
        /// </summary>
        /// <param name="_Article">文章实体类</param>
        /// <param name="transaction">数据连接事例</param>
        /// <returns>返回影响行数</returns>
        public int Create_ArticleUpdate(SqlTransaction transaction, Innovation.Model.Article _Article)
        {
            // Transactional twin of the update above, with the same 25 parameters and the same
            // Update action code.
            string pro = "CreateUpdateDelete_Article";

            SqlParameter[] prams = 
			{
                new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@ArticleId", SqlDbType.Int),
				new SqlParameter("@CArticleName", SqlDbType.VarChar),
                new SqlParameter("@EArticleName", SqlDbType.VarChar),
				new SqlParameter("@ArticleUrl", SqlDbType.VarChar),
				new SqlParameter("@ACSId", SqlDbType.Int),
				new SqlParameter("@JournalCName", SqlDbType.VarChar),
				new SqlParameter("@JournalEName", SqlDbType.VarChar),
				new SqlParameter("@Volume", SqlDbType.VarChar),
				new SqlParameter("@CKeyWord", SqlDbType.VarChar),
                new SqlParameter("@EKeyWord", SqlDbType.VarChar),
				new SqlParameter("@CAbstract", SqlDbType.VarChar),
				new SqlParameter("@EAbstract", SqlDbType.VarChar),
				new SqlParameter("@Fund", SqlDbType.VarChar),
				new SqlParameter("@DOI", SqlDbType.VarChar),
				new SqlParameter("@ClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@jibiaoKeyWord", SqlDbType.VarChar),
				new SqlParameter("@jibiaoClassifyNum", SqlDbType.VarChar),
				new SqlParameter("@AuthorString", SqlDbType.VarChar),
				new SqlParameter("@WorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@FirstAuthor", SqlDbType.VarChar),
				new SqlParameter("@InstitutionId", SqlDbType.Int),
				new SqlParameter("@EAuthorString", SqlDbType.VarChar),
				new SqlParameter("@EWorkPlaceString", SqlDbType.VarChar),
				new SqlParameter("@isChinese", SqlDbType.SmallInt)
			};

            // Matches the non-transactional update index for index; a change to one list has to be
            // made in the other as well.
            prams[0].Value = (int)EnumDataAction.Update;
            prams[1].Value = _Article.ArticleId;
            prams[2].Value = _Article.CArticleName;
            prams[3].Value = _Article.EArticleName;
            prams[4].Value = _Article.ArticleUrl;
            prams[5].Value = _Article.ACSId;
            prams[6].Value = _Article.JournalCName;
            prams[7].Value = _Article.JournalEName;
            prams[8].Value = _Article.Volume;
            prams[9].Value = _Article.CKeyWord;
            prams[10].Value = _Article.EKeyWord;
            prams[11].Value = _Article.CAbstract;
            prams[12].Value = _Article.EAbstract;
            prams[13].Value = _Article.Fund;
            prams[14].Value = _Article.DOI;
            prams[15].Value = _Article.ClassifyNum;
            prams[16].Value = _Article.JibiaoKeyWord;
            prams[17].Value = _Article.JibiaoClassifyNum;
            prams[18].Value = _Article.AuthorString;
            prams[19].Value = _Article.WorkPlaceString;
            prams[20].Value = _Article.FirstAuthor;
            prams[21].Value = _Article.InstitutionId;
            prams[22].Value = _Article.EAuthorString;
            prams[23].Value = _Article.EWorkPlaceString;
            prams[24].Value = _Article.IsChinese;

            // Runs on the caller's transaction, so the new values can be read within it before
            // commit and are undone by a rollback. The row count is returned just as in the
            // non-transactional overload.
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, pro, prams);
        }
        #endregion

        #region 文章模块数据接口 删==public int Create_ArticleDelete(int ArticleId)
        /// <summary>
        /// 文章模块数据接口 删
        /// </summary>
        /// <param name="ArticleId">文章ID</param>
        /// <returns>返回影响行数</returns>
        public int Create_ArticleDelete(int ArticleId)
        {
            // Delete reuses the same procedure as insert and update, selected by the Delete action
            // code.
            string pro = "CreateUpdateDelete_Article";

            // Only two parameters are sent. SQL Server rejects a procedure call that omits a
            // parameter with no default, so every other parameter of CreateUpdateDelete_Article
            // must have a default for this call to succeed.
            SqlParameter[] prams = 
			{
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = (int)EnumDataAction.Delete;
            prams[1].Value = ArticleId;

            // Returns the affected row count, so 0 means no article had this id.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
        }
        #endregion

        #region 文章模块数据接口 删==public int Create_ArticleDelete(SqlTransaction transaction,int ArticleId)
        /// <summary>
        /// 文章模块数据接口 删
        /// </summary>
        /// <param name="ArticleId">文章ID</param>
        /// <param name="transaction">数据连接事例</param>
        /// <returns>返回影响行数</returns>
        public int Create_ArticleDelete(SqlTransaction transaction, int ArticleId)
        {
            // Same two-parameter delete as above, bound to the caller's transaction.
            string pro = "CreateUpdateDelete_Article";

            SqlParameter[] prams = 
			{
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = (int)EnumDataAction.Delete;
            prams[1].Value = ArticleId;

            // The deletion stays pending until the caller commits, and is undone if the caller
            // rolls back.
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, pro, prams);
        }
        #endregion

        #region 文章一个实体类（通过DataRow）==public Innovation.Model.Article Populate_Article_FromDr(DataRow row)
        /// <summary>
        /// 文章一个实体类（通过DataRow）
        /// </summary>
        /// <param name="row">文章一条数据结构</param>
        /// <returns>文章模块数据实体</returns>
        public Innovation.Model.Article Populate_Article_FromDr(DataRow row)
        {
            // The article is created before the null check but is dropped when row is null. The
            // method therefore returns null for a null row and a fully filled article otherwise.
            Innovation.Model.Article _Article = new Innovation.Model.Article();
            if (row != null)
            {
                // Convert.ToInt32 accepts any numeric column type but throws on DBNull. ArticleId,
                // ACSId and InstitutionId must be non-null in every row passed in.
                _Article.ArticleId = Convert.ToInt32(row["ArticleId"]);
                // ToString on a DBNull cell gives an empty string, so null text columns arrive as
                // "" rather than null. A column name missing from the row makes the indexer throw
                // ArgumentException.
                _Article.CArticleName = row["CArticleName"].ToString();
                _Article.EArticleName = row["EArticleName"].ToString();
                _Article.ArticleUrl = row["ArticleUrl"].ToString();
                _Article.ACSId = Convert.ToInt32(row["ACSId"]);
                _Article.JournalCName = row["JournalCName"].ToString();
                _Article.JournalEName = row["JournalEName"].ToString();
                _Article.Volume = row["Volume"].ToString();
                _Article.CKeyWord = row["CKeyWord"].ToString();
                _Article.EKeyWord = row["EKeyWord"].ToString();
                _Article.CAbstract = row["CAbstract"].ToString();
                _Article.EAbstract = row["EAbstract"].ToString();
                _Article.Fund = row["Fund"].ToString();
                _Article.DOI = row["DOI"].ToString();
                _Article.ClassifyNum = row["ClassifyNum"].ToString();
                _Article.JibiaoKeyWord = row["jibiaoKeyWord"].ToString();
                _Article.JibiaoClassifyNum = row["jibiaoClassifyNum"].ToString();
                _Article.AuthorString = row["AuthorString"].ToString();
                _Article.WorkPlaceString = row["WorkPlaceString"].ToString();
                _Article.FirstAuthor = row["FirstAuthor"].ToString();
                _Article.InstitutionId = Convert.ToInt32(row["InstitutionId"]);
                _Article.EAuthorString = row["EAuthorString"].ToString();
                _Article.EWorkPlaceString = row["EWorkPlaceString"].ToString();
                // This cast is an unbox, not a conversion. isChinese must be a smallint column
                // holding a value; an int column or DBNull throws InvalidCastException.
                _Article.IsChinese = (short)row["isChinese"];
            }
            else
                return null;

            // Reached only when row was non-null, with every field copied.
            return _Article;
        }
        #endregion

        #region 文章单实体查询==public Innovation.Model.Article Get_Article(int articleId)
        /// <summary>
        /// 文章单实体查询
        /// </summary>
        /// <param name="articleId">主键</param>
        /// <returns>文章模块数据实体</returns>
        public Innovation.Model.Article Get_Article(int articleId)
        {

            // The id goes in as a bound parameter of a text command, not through a stored
            // procedure.
            SqlParameter[] prams = 
			{
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = articleId;

            // The select uses *, so the columns Populate_Article_FromDr reads must all exist in
            // the Article table; dropping or renaming one makes mapping throw.
            string strQuery = @"select * from Article where ArticleId=@ArticleId";
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strQuery, prams);
            // A DataSet with no tables is disposed and treated the same as not found.
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // Zero rows also returns null. If several rows shared the id, only the first would be
            // mapped.
            if (ds.Tables[0].Rows.Count < 1)
            {
                return null;
            }
            else
                return Populate_Article_FromDr(ds.Tables[0].Rows[0]);
        }
        #endregion


        #region 文章数据集==public DataSet Get_ArticleAll()
        /// <summary>
        /// 文章数据集
        /// </summary>
        /// <returns>文章模块数据结构</returns>
        public DataSet Get_ArticleAll()
        {

            // Loads every Article row into one DataSet, with no ordering and no paging. Callers
            // read ds.Tables[0] and can map each row through Populate_Article_FromDr.
            string strQuery = @"select * from Article";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strQuery);
        }
        #endregion

        #region 获取从nStart开始的所有文章信息==public DataSet Get_ArticlesByStart(int nStart)
        /// <summary>
        /// 获取从nStart开始的所有文章信息
        /// </summary>
        /// <param name="nStart">开始条数</param>
        /// <returns>文章模块数据结构</returns>
        public DataSet Get_ArticlesByStart(int nStart)
        {
            // Skips the nStart rows with the lowest ArticleId and returns all the others. For
            // example, ids 1 to 50 with nStart 20 gives ids 21 to 50. With nStart 0, the subquery
            // is empty, so NOT IN excludes nothing and every row comes back. There is no outer
            // ORDER BY, so the order of the returned rows is left to the server. nStart is an int,
            // so only digits are spliced into the text.
            string strQuery = "Select *  from Article as temp where temp.ArticleId not in (select top " + nStart + " ArticleId from Article order by ArticleId)";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strQuery);
        }
        #endregion

        #region 获取从nStart开始的nCount条文章信息==public DataSet Get_ArticlesByStart(int nStart, int nCount)
        /// <summary>
        /// 获取从nStart开始的nCount条文章信息
        /// </summary>
        /// <param name="nStart">开始条数</param>
        /// <param name="nCount">长度</param>
        /// <returns>文章模块数据结构</returns>
        public DataSet Get_ArticlesByStart(int nStart, int nCount)
        {
            // Pages by exclusion: the inner query lists the first nStart ids in ascending order,
            // and the outer query takes the next nCount ids in that order. For example, nStart 20
            // and nCount 10 over ids 1 to 50 return ids 21 to 30. Page k (counting from 0) of size
            // n uses nStart = k*n. Gaps in the ids do not matter, because positions are counted,
            // not id values. A last page returns fewer than nCount rows.
            string strQuery = "Select top " + nCount + " *  from Article as temp where temp.ArticleId not in (select top " + nStart + " ArticleId from Article order by ArticleId) order by ArticleId";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strQuery);
        }
        #endregion

        #region 通过FK_ARTICLE_R_Source__ARTICLEC外键查询主键==public Innovation.Model.ArticleCollectSource SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticleCollectSource(int aCSId)
        /// <summary>
        /// 通过FK_ARTICLE_R_Source__ARTICLEC外键查询主键
        /// </summary>
        /// <param name="aCSId">文章收集来源表主键</param>
        /// <returns>文章收集来源实体</returns>
        public Innovation.Model.ArticleCollectSource SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticleCollectSource(int aCSId)
        {
            // Looks up the collection-source row for an article's ACSId through a stored procedure
            // and maps its three columns by hand rather than through a shared populate method.
            string pro = "SelectFKByFK_ARTICLE_R_Source__ARTICLEC";
            SqlParameter[] prams = 
			{
				new SqlParameter("@ACSId", SqlDbType.Int)
			};

            prams[0].Value = aCSId;

            // The procedure's first result set is the only one read.
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }

            // Exactly one row yields an entity. Zero rows and more than one row both fall through
            // to the final return null.
            if (ds.Tables[0].Rows.Count == 1)
            {
                Innovation.Model.ArticleCollectSource _ArticleCollectSource = new Innovation.Model.ArticleCollectSource();

                if (ds.Tables[0].Rows[0] != null)
                {
                    // ACSId must be non-null, since Convert.ToInt32 throws on DBNull. The two text
                    // fields become "" when their columns are null.
                    _ArticleCollectSource.ACSId = Convert.ToInt32(ds.Tables[0].Rows[0]["ACSId"]);
                    _ArticleCollectSource.ACSName = ds.Tables[0].Rows[0]["ACSName"].ToString();
                    _ArticleCollectSource.ACSUrl = ds.Tables[0].Rows[0]["ACSUrl"].ToString();
                }
                else
                    return null;

                return _ArticleCollectSource;
            }
            return null;
        }
        #endregion

        #region 通过FK_AuthorArticle_Article外键查询主键==public IList<Innovation.Model.AuthorArticle> SelectFKByFK_AuthorArticle_ArticleFROMAuthorArticle(int articleId)
        /// <summary>
        /// 通过FK_AuthorArticle_Article外键查询主键
        /// </summary>
        /// <param name="articleId">文章表主键</param>
        /// <returns>作者文章对应表实体列表</returns>
        public IList<Innovation.Model.AuthorArticle> SelectFKByFK_AuthorArticle_ArticleFROMAuthorArticle(int articleId)
        {
            // Returns every author link row for the article, one model per row. An article with no
            // links yields null, not an empty list, so callers must check for null before
            // iterating.
            string pro = "SelectPKByFK_AuthorArticle_Article";
            SqlParameter[] prams = 
			{
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = articleId;

            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // Any row count of one or more builds the list. The method returns null both when
            // there are no tables and when there are no rows.
            if (ds.Tables[0].Rows.Count >= 1)
            {
                IList<Innovation.Model.AuthorArticle> _List = new List<Innovation.Model.AuthorArticle>();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Innovation.Model.AuthorArticle _AuthorArticle = new Innovation.Model.AuthorArticle();
                    // The three id columns must be non-null, since Convert.ToInt32 throws on
                    // DBNull.
                    _AuthorArticle.AuthorArticleID = Convert.ToInt32(row["AuthorArticleID"]);
                    _AuthorArticle.ArticleId = Convert.ToInt32(row["ArticleId"]);
                    _AuthorArticle.AuthorId = Convert.ToInt32(row["AuthorId"]);
                    // Unbox: the error column must be smallint and non-null, or the cast throws
                    // InvalidCastException.
                    _AuthorArticle.Error = (short)row["error"];

                    _List.Add(_AuthorArticle);
                }

                return _List;
            }
            return null;
        }
        #endregion

        #region 通过FK_FeferenceArticle_R_Article外键查询主键==public IList<Innovation.Model.ReferenceArticle> SelectFKByFK_FeferenceArticle_R_ArticleFROMReferenceArticle(int articleId)
        /// <summary>
        /// 通过FK_FeferenceArticle_R_Article外键查询主键
        /// </summary>
        /// <param name="articleId">文章表主键</param>
        /// <returns>参考文章实体列表</returns>
        public IList<Innovation.Model.ReferenceArticle> SelectFKByFK_FeferenceArticle_R_ArticleFROMReferenceArticle(int articleId)
        {
            // Fetches the reference rows that belong to the article. The list follows the row
            // order the procedure returns, and the result is null when there are none.
            string pro = "SelectPKByFK_FeferenceArticle_R_Article";
            SqlParameter[] prams = 
			{
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = articleId;

            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            if (ds.Tables[0].Rows.Count >= 1)
            {
                IList<Innovation.Model.ReferenceArticle> _List = new List<Innovation.Model.ReferenceArticle>();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Innovation.Model.ReferenceArticle _ReferenceArticle = new Innovation.Model.ReferenceArticle();
                    // ReferenceArticleId, ArticleId and RATId must be non-null. The four text
                    // columns become "" when null.
                    _ReferenceArticle.ReferenceArticleId = Convert.ToInt32(row["ReferenceArticleId"]);
                    _ReferenceArticle.ArticleId = Convert.ToInt32(row["ArticleId"]);
                    _ReferenceArticle.RATId = Convert.ToInt32(row["RATId"]);
                    _ReferenceArticle.RAName = row["RAName"].ToString();
                    _ReferenceArticle.RAUrl = row["RAUrl"].ToString();
                    _ReferenceArticle.RAAuthor = row["RAAuthor"].ToString();
                    _ReferenceArticle.RAOther = row["RAOther"].ToString();

                    _List.Add(_ReferenceArticle);
                }

                return _List;
            }
            return null;
        }
        #endregion

        #region 通过FK_IMS_ArticleClassification_Article外键查询主键==public IList<Innovation.Model.IMSArticleClassification> SelectFKByFK_IMS_ArticleClassification_ArticleFROMIMS_ArticleClassification(int articleId)
        /// <summary>
        /// 通过FK_IMS_ArticleClassification_Article外键查询主键
        /// </summary>
        /// <param name="articleId">文章表主键</param>
        /// <returns>IMS智能文章对应分类关系实体列表</returns>
        public IList<Innovation.Model.IMSArticleClassification> SelectFKByFK_IMS_ArticleClassification_ArticleFROMIMS_ArticleClassification(int articleId)
        {
            // Fetches the article's classification rows. The column names carry an IMS_ prefix
            // with an underscore, while the model properties drop the underscore, so the mapping
            // below must spell each column name exactly.
            string pro = "SelectPKByFK_IMS_ArticleClassification_Article";
            SqlParameter[] prams = 
			{
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = articleId;

            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // As in the other list lookups, no rows means null rather than an empty list.
            if (ds.Tables[0].Rows.Count >= 1)
            {
                IList<Innovation.Model.IMSArticleClassification> _List = new List<Innovation.Model.IMSArticleClassification>();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Innovation.Model.IMSArticleClassification _IMSArticleClassification = new Innovation.Model.IMSArticleClassification();
                    _IMSArticleClassification.IMSArticleClassificationID = Convert.ToInt32(row["IMS_ArticleClassificationID"]);
                    _IMSArticleClassification.ArticleId = Convert.ToInt32(row["ArticleId"]);
                    _IMSArticleClassification.IMSKnowTreeName = row["IMS_KnowTreeName"].ToString();
                    _IMSArticleClassification.IMSKnowNodeSerial = row["IMS_KnowNodeSerial"].ToString();
                    _IMSArticleClassification.IMSKnowNodeName = row["IMS_KnowNodeName"].ToString();
                    // IMS_Sorted goes through Convert.ToInt32, so any integer column type works,
                    // but DBNull throws.
                    _IMSArticleClassification.IMSSorted = Convert.ToInt32(row["IMS_Sorted"]);
                    _IMSArticleClassification.IMSArticleWeight = Convert.ToDouble(row["IMS_ArticleWeight"]);

                    _List.Add(_IMSArticleClassification);
                }

                return _List;
            }
            return null;
        }
        #endregion

        #region 通过FK_IMS_ArticleSimilar_ArticleOne外键查询主键==public IList<Innovation.Model.IMSArticleSimilar> SelectFKByFK_IMS_ArticleSimilar_ArticleOneFROMIMS_ArticleSimilar(int articleId)
        /// <summary>
        /// 通过FK_IMS_ArticleSimilar_ArticleOne外键查询主键
        /// </summary>
        /// <param name="articleId">文章表主键</param>
        /// <returns>IMS智能文章相似表实体列表</returns>
        public IList<Innovation.Model.IMSArticleSimilar> SelectFKByFK_IMS_ArticleSimilar_ArticleOneFROMIMS_ArticleSimilar(int articleId)
        {
            // Fetches similarity rows through the ArticleOne procedure. Each row carries both
            // article ids, a weight and a keyword string.
            string pro = "SelectPKByFK_IMS_ArticleSimilar_ArticleOne";
            SqlParameter[] prams = 
			{
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = articleId;

            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // No matching rows gives null, not an empty list.
            if (ds.Tables[0].Rows.Count >= 1)
            {
                IList<Innovation.Model.IMSArticleSimilar> _List = new List<Innovation.Model.IMSArticleSimilar>();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Innovation.Model.IMSArticleSimilar _IMSArticleSimilar = new Innovation.Model.IMSArticleSimilar();
                    _IMSArticleSimilar.IMSArticleSimilarID = Convert.ToInt32(row["IMS_ArticleSimilarID"]);
                    _IMSArticleSimilar.IMSArticleOneId = Convert.ToInt32(row["IMS_ArticleOneId"]);
                    _IMSArticleSimilar.IMSArticleTwoId = Convert.ToInt32(row["IMS_ArticleTwoId"]);
                    _IMSArticleSimilar.IMSArticleSimilarWeighing = Convert.ToDouble(row["IMS_ArticleSimilarWeighing"]);
                    _IMSArticleSimilar.IMSArticleSimilarKeyword = row["IMS_ArticleSimilarKeyword"].ToString();

                    _List.Add(_IMSArticleSimilar);
                }

                return _List;
            }
            return null;
        }
        #endregion

        #region 通过FK_IMS_ArticleSimilar_ArticleTwo外键查询主键==public IList<Innovation.Model.IMSArticleSimilar> SelectFKByFK_IMS_ArticleSimilar_ArticleTwoFROMIMS_ArticleSimilar(int articleId)
        /// <summary>
        /// 通过FK_IMS_ArticleSimilar_ArticleTwo外键查询主键
        /// </summary>
        /// <param name="articleId">文章表主键</param>
        /// <returns>IMS智能文章相似表实体列表</returns>
        public IList<Innovation.Model.IMSArticleSimilar> SelectFKByFK_IMS_ArticleSimilar_ArticleTwoFROMIMS_ArticleSimilar(int articleId)
        {
            // Identical to the ArticleOne lookup except for the procedure name. Keep the two row
            // mappings in step when the similarity columns change.
            string pro = "SelectPKByFK_IMS_ArticleSimilar_ArticleTwo";
            SqlParameter[] prams = 
			{
				new SqlParameter("@ArticleId", SqlDbType.Int)
			};

            prams[0].Value = articleId;

            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, pro, prams);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // Returns null when the procedure yields no rows, the same as the ArticleOne lookup.
            if (ds.Tables[0].Rows.Count >= 1)
            {
                IList<Innovation.Model.IMSArticleSimilar> _List = new List<Innovation.Model.IMSArticleSimilar>();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Innovation.Model.IMSArticleSimilar _IMSArticleSimilar = new Innovation.Model.IMSArticleSimilar();
                    // Same column-to-property mapping as the ArticleOne lookup, with the same
                    // non-null requirements on the id and weight columns.
                    _IMSArticleSimilar.IMSArticleSimilarID = Convert.ToInt32(row["IMS_ArticleSimilarID"]);
                    _IMSArticleSimilar.IMSArticleOneId = Convert.ToInt32(row["IMS_ArticleOneId"]);
                    _IMSArticleSimilar.IMSArticleTwoId = Convert.ToInt32(row["IMS_ArticleTwoId"]);
                    _IMSArticleSimilar.IMSArticleSimilarWeighing = Convert.ToDouble(row["IMS_ArticleSimilarWeighing"]);
                    _IMSArticleSimilar.IMSArticleSimilarKeyword = row["IMS_ArticleSimilarKeyword"].ToString();

                    _List.Add(_IMSArticleSimilar);
                }

                return _List;
            }
            return null;
        }
        #endregion
    }
}
