/*
 * Reads and writes rows of the IMS_AuthorsLinked table, each linking two author ids with a
 * relation id, a weight and a domain, and looks up the Author and IMSAuthorRelation records those
 * ids point to. Insert, update and delete all call the one stored procedure
 * CreateUpdateDelete_IMS_AuthorsLinked and differ only in the DataAction value they send. Each of
 * the three also has an overload that runs inside a caller's SqlTransaction. Single-row reads turn
 * a DataRow into the model, directly or through Populate_IMSAuthorsLinked_FromDr, while the list
 * and paging reads hand back the raw DataSet. No state is kept between calls: every method builds
 * its own parameters and goes through SqlHelper with Conn.SqlConn or the given transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Innovation.IDal;
using Innovation.Model;
using Innovation.Common;
namespace Innovation.Dal
{
    /// <summary>
    /// 数据访问类:IMS_AuthorsLinkedDal
    /// </summary>
    public class IMSAuthorsLinkedDal : IIMSAuthorsLinkedDal, IIMSAuthorsLinkedDalBase
    {
        public IMSAuthorsLinkedDal()
        { }
        #region  BasicMethod

        #region  Insert

        /// <summary>
        /// 数据访问方法:Insert
        /// </summary>
        public int Create_IMSAuthorsLinkedInsert(Innovation.Model.IMSAuthorsLinked _IMSAuthorsLinked)
        {
            // The same procedure serves insert, update and delete; the @DataAction value set below
            // picks which branch runs.
            string cmdText = "CreateUpdateDelete_IMS_AuthorsLinked";
            // Values are assigned by array index below, so this order must stay in step with those
            // assignments; moving a parameter here would send a value under the wrong name.
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@DataAction", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorOneId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorTwoId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedWeight", SqlDbType.Float),
						new SqlParameter("@IMS_AuthorsDomain", SqlDbType.VarChar)
					};
            // The enum is sent as its int value and the procedure branches on that number, so
            // EnumDataAction's values must stay in step with the procedure.
            cmdParms[0].Value = (int)EnumDataAction.Insert;
            cmdParms[1].Value = _IMSAuthorsLinked.IMSAuthorsLinkedID;
            cmdParms[2].Value = _IMSAuthorsLinked.IMSAuthorOneId;
            cmdParms[3].Value = _IMSAuthorsLinked.IMSAuthorTwoId;
            cmdParms[4].Value = _IMSAuthorsLinked.IMSAuthorRelationID;
            cmdParms[5].Value = _IMSAuthorsLinked.IMSAuthorsLinkedWeight;
            cmdParms[6].Value = _IMSAuthorsLinked.IMSAuthorsDomain;
            // The scalar result is unboxed straight to int, so the procedure must return an int in
            // its first cell; a null, a decimal or a long there makes the cast throw instead of
            // returning.
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, cmdText, cmdParms);
        }


        /// <summary>
        /// 数据访问方法:Insert
        /// </summary>
        public int Create_IMSAuthorsLinkedInsert(SqlTransaction transaction, Innovation.Model.IMSAuthorsLinked _IMSAuthorsLinked)
        {
            // Same as the connection overload but run on the given transaction, so the insert
            // commits or rolls back with the caller's other work; the caller owns the transaction
            // and must commit or roll it back.
            string cmdText = "CreateUpdateDelete_IMS_AuthorsLinked";
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@DataAction", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorOneId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorTwoId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedWeight", SqlDbType.Float),
						new SqlParameter("@IMS_AuthorsDomain", SqlDbType.VarChar)
					};
            cmdParms[0].Value = (int)EnumDataAction.Insert;
            cmdParms[1].Value = _IMSAuthorsLinked.IMSAuthorsLinkedID;
            cmdParms[2].Value = _IMSAuthorsLinked.IMSAuthorOneId;
            cmdParms[3].Value = _IMSAuthorsLinked.IMSAuthorTwoId;
            cmdParms[4].Value = _IMSAuthorsLinked.IMSAuthorRelationID;
            cmdParms[5].Value = _IMSAuthorsLinked.IMSAuthorsLinkedWeight;
            cmdParms[6].Value = _IMSAuthorsLinked.IMSAuthorsDomain;

            // The same int-unboxing rule as the connection overload applies here.
            return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, cmdText, cmdParms);
        }
        #endregion

        #region  Update

        /// <summary>
        ///  数据访问方法：Update
        /// </summary>
        public int Create_IMSAuthorsLinkedUpdate(Innovation.Model.IMSAuthorsLinked _IMSAuthorsLinked)
        {
            string cmdText = "CreateUpdateDelete_IMS_AuthorsLinked";
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@DataAction", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorOneId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorTwoId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedWeight", SqlDbType.Float),
						new SqlParameter("@IMS_AuthorsDomain", SqlDbType.VarChar)
					};
            // Only this value differs from the insert; all seven parameters, the id included,
            // still come from the model.
            cmdParms[0].Value = (int)EnumDataAction.Update;
            cmdParms[1].Value = _IMSAuthorsLinked.IMSAuthorsLinkedID;
            cmdParms[2].Value = _IMSAuthorsLinked.IMSAuthorOneId;
            cmdParms[3].Value = _IMSAuthorsLinked.IMSAuthorTwoId;
            cmdParms[4].Value = _IMSAuthorsLinked.IMSAuthorRelationID;
            cmdParms[5].Value = _IMSAuthorsLinked.IMSAuthorsLinkedWeight;
            cmdParms[6].Value = _IMSAuthorsLinked.IMSAuthorsDomain;
            // Returns the count that SqlHelper.ExecuteNonQuery reports rather than an id, and
            // there is no cast here, so an empty result does not throw.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, cmdText, cmdParms);
        }

        /// <summary>
        ///  数据访问方法：Update
        /// </summary>
        public int Create_IMSAuthorsLinkedUpdate(SqlTransaction transaction, Innovation.Model.IMSAuthorsLinked _IMSAuthorsLinked)
        {
            // Transaction-bound twin of the update above; nothing is committed until the caller
            // commits the transaction.
            string cmdText = "CreateUpdateDelete_IMS_AuthorsLinked";
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@DataAction", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorOneId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorTwoId", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedWeight", SqlDbType.Float),
						new SqlParameter("@IMS_AuthorsDomain", SqlDbType.VarChar)
					};
            cmdParms[0].Value = (int)EnumDataAction.Update;
            cmdParms[1].Value = _IMSAuthorsLinked.IMSAuthorsLinkedID;
            cmdParms[2].Value = _IMSAuthorsLinked.IMSAuthorOneId;
            cmdParms[3].Value = _IMSAuthorsLinked.IMSAuthorTwoId;
            cmdParms[4].Value = _IMSAuthorsLinked.IMSAuthorRelationID;
            cmdParms[5].Value = _IMSAuthorsLinked.IMSAuthorsLinkedWeight;
            cmdParms[6].Value = _IMSAuthorsLinked.IMSAuthorsDomain;
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, cmdText, cmdParms);
        }
        #endregion

        #region  Delete

        /// <summary>
        ///  数据访问方法：Delete
        /// </summary>
        public int Create_IMSAuthorsLinkedDelete(int IMS_AuthorsLinkedID)
        {
            string cmdText = "CreateUpdateDelete_IMS_AuthorsLinked";
            // Only two parameters are sent, so the procedure must give its other five parameters
            // defaults; SQL Server rejects a call that omits a parameter without one.
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@DataAction", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedID", SqlDbType.Int)
					};
            cmdParms[0].Value = (int)EnumDataAction.Delete;
            cmdParms[1].Value = IMS_AuthorsLinkedID;
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, cmdText, cmdParms);
        }

        /// <summary>
        ///  数据访问方法：Delete
        /// </summary>
        public int Create_IMSAuthorsLinkedDelete(SqlTransaction transaction, int IMS_AuthorsLinkedID)
        {
            string cmdText = "CreateUpdateDelete_IMS_AuthorsLinked";
            // Transaction-bound twin of the delete above, with the same two-parameter call.
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@DataAction", SqlDbType.Int),
						new SqlParameter("@IMS_AuthorsLinkedID", SqlDbType.Int)
					};
            cmdParms[0].Value = (int)EnumDataAction.Delete;
            cmdParms[1].Value = IMS_AuthorsLinkedID;
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, cmdText, cmdParms);
        }
        #endregion

        #region  DataFillMethod

        /// <summary>
        ///  数据填充方法：Row
        /// </summary>
        public Innovation.Model.IMSAuthorsLinked Populate_IMSAuthorsLinked_FromDr(DataRow row)
        {
            // A null row returns null rather than an empty model, so callers must check the
            // result.
            Innovation.Model.IMSAuthorsLinked _IMSAuthorsLinked = new Innovation.Model.IMSAuthorsLinked();
            if (row != null)
            {
                // Each column name must exist in the row or the indexer throws ArgumentException,
                // and a NULL in any numeric column makes Convert throw InvalidCastException,
                // because DBNull cannot become an int or a double.
                _IMSAuthorsLinked.IMSAuthorsLinkedID = Convert.ToInt32(row["IMS_AuthorsLinkedID"]);
                _IMSAuthorsLinked.IMSAuthorOneId = Convert.ToInt32(row["IMS_AuthorOneId"]);
                _IMSAuthorsLinked.IMSAuthorTwoId = Convert.ToInt32(row["IMS_AuthorTwoId"]);
                _IMSAuthorsLinked.IMSAuthorRelationID = Convert.ToInt32(row["IMS_AuthorRelationID"]);
                _IMSAuthorsLinked.IMSAuthorsLinkedWeight = Convert.ToDouble(row["IMS_AuthorsLinkedWeight"]);
                // ToString turns a NULL domain into an empty string instead of throwing.
                _IMSAuthorsLinked.IMSAuthorsDomain = row["IMS_AuthorsDomain"].ToString();
            }
            else
            {
                return null;
            }
            return _IMSAuthorsLinked;
        }
        #endregion

        #region  Search

        /// <summary>
        ///  数据访问：Single
        /// </summary>
        public Innovation.Model.IMSAuthorsLinked Get_IMSAuthorsLinked(int iMS_AuthorsLinkedID)
        {
            // The id travels as a typed parameter, not as text joined into the query.
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@IMS_AuthorsLinkedID", SqlDbType.Int)
					};
            cmdParms[0].Value = iMS_AuthorsLinkedID;
            string strSql = "select * from IMS_AuthorsLinked where IMS_AuthorsLinkedID=@IMS_AuthorsLinkedID";
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql, cmdParms);
            // A result with no table at all is treated the same as no matching row.
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // Uses >= 1 and takes the first row, so if several rows share the id the rest are
            // ignored; the lookups below require exactly one row instead.
            if (ds.Tables[0].Rows.Count >= 1)
            {
                return Populate_IMSAuthorsLinked_FromDr(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        ///  数据访问：All
        /// </summary>
        public DataSet Get_IMSAuthorsLinkedAll()
        {
            // Loads the whole table into memory in no set order; the paging overloads below are
            // the bounded alternative.
            string strSql = "select * from IMS_AuthorsLinked";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

        /// <summary>
        ///  数据访问：range by count
        /// </summary>
        public DataSet Get_IMSAuthorsLinkedsByStart(int nStart)
        {
            // Page start: skips the first nStart rows by IMS_AuthorsLinkedID and returns
            // everything after. The inner TOP picks the lowest ids. nStart is an int, so concatenating
            // it cannot inject text. A negative value makes TOP fail at run time.
            string strSql = "Select *  from IMS_AuthorsLinked as temp where temp.IMS_AuthorsLinkedID not in (select top " + nStart + " IMS_AuthorsLinkedID from IMS_AuthorsLinked order by IMS_AuthorsLinkedID)";
            // The skip goes by position in id order, so a row inserted or deleted below the start
            // between two calls shifts which rows each page holds.
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

        /// <summary>
        ///  数据访问：range by count
        /// </summary>
        public DataSet Get_IMSAuthorsLinkedsByStart(int nStart, int nCount)
        {
            // Page of nCount rows after the first nStart. For example, nStart=20 and nCount=10
            // asks for the third page of ten. Both TOPs go in id order. nCount=0 returns an
            // empty table.
            string strSql = "Select top " + nCount + " *  from IMS_AuthorsLinked as temp where temp.IMS_AuthorsLinkedID not in (select top " + nStart + " IMS_AuthorsLinkedID from IMS_AuthorsLinked order by IMS_AuthorsLinkedID) order by IMS_AuthorsLinkedID";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }
        #endregion
        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        ///  数据访问：FK
        /// </summary>
        public Innovation.Model.Author SelectFKByFK_IMS_AuthorsLinked_AuthorOneFROMAuthor(int iMSAuthorOneId)
        {
            // The procedure takes the author id and must return Author's columns, which are mapped
            // inline below rather than through a populate helper.
            string cmdText = "SelectFKByFK_IMS_AuthorsLinked_AuthorOne";
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@IMS_AuthorOneId", SqlDbType.Int)
					};
            cmdParms[0].Value = iMSAuthorOneId;
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, cmdText, cmdParms);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // Exactly one row is required: zero rows and several rows both return null, unlike
            // Get_IMSAuthorsLinked, which takes the first of many.
            if (ds.Tables[0].Rows.Count == 1)
            {
                Innovation.Model.Author _Author = new Innovation.Model.Author();
                if (ds.Tables[0].Rows[0] != null)
                {
                    // Only AuthorId goes through Convert, so a NULL there throws; every other
                    // column is read with ToString, which turns NULL into an empty string. Every
                    // name must exist in the procedure's result or the indexer throws.
                    _Author.AuthorId = Convert.ToInt32(ds.Tables[0].Rows[0]["AuthorId"]);
                    _Author.AuthorName = ds.Tables[0].Rows[0]["AuthorName"].ToString();
                    _Author.Alias = ds.Tables[0].Rows[0]["Alias"].ToString();
                    _Author.AuthorWorkPlace = ds.Tables[0].Rows[0]["AuthorWorkPlace"].ToString();
                    _Author.IMSAuthorPost = ds.Tables[0].Rows[0]["IMS_AuthorPost"].ToString();
                    _Author.IMSAuthorPosition = ds.Tables[0].Rows[0]["IMS_AuthorPosition"].ToString();
                    _Author.IMSAuthorAdress = ds.Tables[0].Rows[0]["IMS_AuthorAdress"].ToString();
                    _Author.IMSAuthorTel = ds.Tables[0].Rows[0]["IMS_AuthorTel"].ToString();
                    _Author.IMSAuthorFac = ds.Tables[0].Rows[0]["IMS_AuthorFac"].ToString();
                    _Author.IMSAuthorEmail = ds.Tables[0].Rows[0]["IMS_AuthorEmail"].ToString();
                    _Author.IMSAuthorPhoto = ds.Tables[0].Rows[0]["IMS_AuthorPhoto"].ToString();
                    _Author.IMSAuthorBlog = ds.Tables[0].Rows[0]["IMS_AuthorBlog"].ToString();
                    _Author.IMSAuthorResearchField = ds.Tables[0].Rows[0]["IMS_AuthorResearchField"].ToString();
                    _Author.IMSAuthorResume = ds.Tables[0].Rows[0]["IMS_AuthorResume"].ToString();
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
        /// <summary>
        /// 数据访问方法:SelectFK
        /// </summary>
        public Innovation.Model.Author SelectFKByFK_IMS_AuthorsLinked_AuthorTwoFROMAuthor(int iMSAuthorTwoId)
        {
            // Mirrors the AuthorOne lookup but calls the AuthorTwo procedure with
            // @IMS_AuthorTwoId. The mapping block is a copy, so a new Author column must be added
            // in both places.
            string cmdText = "SelectFKByFK_IMS_AuthorsLinked_AuthorTwo";
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@IMS_AuthorTwoId", SqlDbType.Int)
					};
            cmdParms[0].Value = iMSAuthorTwoId;
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, cmdText, cmdParms);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // The same exactly-one-row rule as the AuthorOne lookup.
            if (ds.Tables[0].Rows.Count == 1)
            {
                Innovation.Model.Author _Author = new Innovation.Model.Author();
                if (ds.Tables[0].Rows[0] != null)
                {
                    _Author.AuthorId = Convert.ToInt32(ds.Tables[0].Rows[0]["AuthorId"]);
                    _Author.AuthorName = ds.Tables[0].Rows[0]["AuthorName"].ToString();
                    _Author.Alias = ds.Tables[0].Rows[0]["Alias"].ToString();
                    _Author.AuthorWorkPlace = ds.Tables[0].Rows[0]["AuthorWorkPlace"].ToString();
                    _Author.IMSAuthorPost = ds.Tables[0].Rows[0]["IMS_AuthorPost"].ToString();
                    _Author.IMSAuthorPosition = ds.Tables[0].Rows[0]["IMS_AuthorPosition"].ToString();
                    _Author.IMSAuthorAdress = ds.Tables[0].Rows[0]["IMS_AuthorAdress"].ToString();
                    _Author.IMSAuthorTel = ds.Tables[0].Rows[0]["IMS_AuthorTel"].ToString();
                    _Author.IMSAuthorFac = ds.Tables[0].Rows[0]["IMS_AuthorFac"].ToString();
                    _Author.IMSAuthorEmail = ds.Tables[0].Rows[0]["IMS_AuthorEmail"].ToString();
                    _Author.IMSAuthorPhoto = ds.Tables[0].Rows[0]["IMS_AuthorPhoto"].ToString();
                    _Author.IMSAuthorBlog = ds.Tables[0].Rows[0]["IMS_AuthorBlog"].ToString();
                    _Author.IMSAuthorResearchField = ds.Tables[0].Rows[0]["IMS_AuthorResearchField"].ToString();
                    _Author.IMSAuthorResume = ds.Tables[0].Rows[0]["IMS_AuthorResume"].ToString();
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
        /// <summary>
        /// 数据访问方法:SelectFK
        /// </summary>
        public Innovation.Model.IMSAuthorRelation SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelationFROMIMS_AuthorRelation(int iMSAuthorRelationID)
        {
            // Follows the same single-row rule as the author lookups but maps only the relation's
            // id and name.
            string cmdText = "SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelation";
            SqlParameter[] cmdParms =
					{
						new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int)
					};
            cmdParms[0].Value = iMSAuthorRelationID;
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, cmdText, cmdParms);
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            if (ds.Tables[0].Rows.Count == 1)
            {
                Innovation.Model.IMSAuthorRelation _IMSAuthorRelation = new Innovation.Model.IMSAuthorRelation();
                if (ds.Tables[0].Rows[0] != null)
                {
                    // A NULL id throws through Convert, while a NULL name becomes an empty string.
                    _IMSAuthorRelation.IMSAuthorRelationID = Convert.ToInt32(ds.Tables[0].Rows[0]["IMS_AuthorRelationID"]);
                    _IMSAuthorRelation.IMSAuthorRelationName = ds.Tables[0].Rows[0]["IMS_AuthorRelationName"].ToString();
                }
                else
                {
                    return null;
                }
                return _IMSAuthorRelation;
            }
            else
            {
                return null;
            }
        }
        #endregion  ExtensionMethod
    }
}
