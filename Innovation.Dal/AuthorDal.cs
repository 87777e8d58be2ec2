/*
 * Reads and writes author records in SQL Server, and loads rows from tables linked to an author,
 * through the shared SqlHelper and the connection string in Conn.SqlConn. Every insert, update and
 * delete goes to one stored procedure, CreateUpdateDelete_Author, and the @DataAction value picks
 * the operation. Each write has two overloads: one opens its own connection and one runs on a
 * SqlTransaction the caller supplies. Single-row reads go through Populate_Author_FromDr, which
 * maps column names to Author properties. The linked-table lookups build their model objects
 * inline, and they return null rather than an empty list when nothing matches.
 */
using System;
using System.Collections;//--ArrayList)
using System.Collections.Generic;//--IList
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Innovation.Common;
using Innovation.Model;
using log4net;

namespace Innovation.Dal
{
    /// <summary>
    /// Keeps no fields, so an instance holds no state between calls, and every method builds its
    /// own parameters and command.
    /// </summary>
    public class AuthorDal : Innovation.IDal.IAuthorDal, Innovation.IDal.IAuthorDalBase
    {
        public AuthorDal()
        { }

        #region AuthorData

        #region 插入

        public int Create_AuthorInsert(Innovation.Model.Author _Author)
        {
            string sp_name = "CreateUpdateDelete_Author";
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@DataAction", SqlDbType.Int),
     new SqlParameter("@AuthorId", SqlDbType.Int),
     new SqlParameter("@AuthorName", SqlDbType.VarChar),
     new SqlParameter("@Alias", SqlDbType.VarChar),
     new SqlParameter("@AuthorWorkPlace", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPost", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPosition", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorAdress", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorTel", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorFac", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorEmail", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPhoto", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorBlog", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResearchField", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResume", SqlDbType.VarChar)
                    };
            // The values are set by array position, so each index here must match the order of the
            // SqlParameter array above. Adding a column means changing that array and these
            // assignments in all four insert and update methods. A null string property leaves
            // Value null, which SqlClient treats as a parameter not supplied rather than as SQL
            // NULL.
            param[0].Value = (int)EnumDataAction.Insert;
            param[1].Value = _Author.AuthorId;
            param[2].Value = _Author.AuthorName;
            param[3].Value = _Author.Alias;
            param[4].Value = _Author.AuthorWorkPlace;
            param[5].Value = _Author.IMSAuthorPost;
            param[6].Value = _Author.IMSAuthorPosition;
            param[7].Value = _Author.IMSAuthorAdress;
            param[8].Value = _Author.IMSAuthorTel;
            param[9].Value = _Author.IMSAuthorFac;
            param[10].Value = _Author.IMSAuthorEmail;
            param[11].Value = _Author.IMSAuthorPhoto;
            param[12].Value = _Author.IMSAuthorBlog;
            param[13].Value = _Author.IMSAuthorResearchField;
            param[14].Value = _Author.IMSAuthorResume;

            // The scalar is unboxed straight to int. The procedure's first returned value must
            // therefore be an int; a null result or another numeric type such as decimal throws
            // instead of converting.
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
        }
        /// <summary>
        /// Same parameters and Insert action as the overload above, but it hands the caller's
        /// SqlTransaction to SqlHelper in place of Conn.SqlConn. Commit and rollback are not done
        /// here.
        /// </summary>
        public int Create_AuthorInsert(System.Data.SqlClient.SqlTransaction transaction, Innovation.Model.Author _Author)
        {
            string sp_name = "CreateUpdateDelete_Author";
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@DataAction", SqlDbType.Int),
     new SqlParameter("@AuthorId", SqlDbType.Int),
     new SqlParameter("@AuthorName", SqlDbType.VarChar),
     new SqlParameter("@Alias", SqlDbType.VarChar),
     new SqlParameter("@AuthorWorkPlace", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPost", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPosition", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorAdress", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorTel", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorFac", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorEmail", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPhoto", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorBlog", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResearchField", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResume", SqlDbType.VarChar)};
            param[0].Value = (int)EnumDataAction.Insert;
            param[1].Value = _Author.AuthorId;
            param[2].Value = _Author.AuthorName;
            param[3].Value = _Author.Alias;
            param[4].Value = _Author.AuthorWorkPlace;
            param[5].Value = _Author.IMSAuthorPost;
            param[6].Value = _Author.IMSAuthorPosition;
            param[7].Value = _Author.IMSAuthorAdress;
            param[8].Value = _Author.IMSAuthorTel;
            param[9].Value = _Author.IMSAuthorFac;
            param[10].Value = _Author.IMSAuthorEmail;
            param[11].Value = _Author.IMSAuthorPhoto;
            param[12].Value = _Author.IMSAuthorBlog;
            param[13].Value = _Author.IMSAuthorResearchField;
            param[14].Value = _Author.IMSAuthorResume;
            // The same unboxing rule as the non-transactional insert applies: the first value
            // returned must be an int.
            return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, sp_name, param);
        }

        #endregion

        #region 修改

        public int Create_AuthorUpdate(Innovation.Model.Author _Author)
        {
            string sp_name = "CreateUpdateDelete_Author";

            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@DataAction", SqlDbType.Int),
     new SqlParameter("@AuthorId", SqlDbType.Int),
     new SqlParameter("@AuthorName", SqlDbType.VarChar),
     new SqlParameter("@Alias", SqlDbType.VarChar),
     new SqlParameter("@AuthorWorkPlace", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPost", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPosition", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorAdress", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorTel", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorFac", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorEmail", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPhoto", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorBlog", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResearchField", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResume", SqlDbType.VarChar)
                    };
            // The assignments are by index and must stay aligned with the parameter array, exactly
            // as in the insert methods.
            param[0].Value = (int)EnumDataAction.Update;
            param[1].Value = _Author.AuthorId;
            param[2].Value = _Author.AuthorName;
            param[3].Value = _Author.Alias;
            param[4].Value = _Author.AuthorWorkPlace;
            param[5].Value = _Author.IMSAuthorPost;
            param[6].Value = _Author.IMSAuthorPosition;
            param[7].Value = _Author.IMSAuthorAdress;
            param[8].Value = _Author.IMSAuthorTel;
            param[9].Value = _Author.IMSAuthorFac;
            param[10].Value = _Author.IMSAuthorEmail;
            param[11].Value = _Author.IMSAuthorPhoto;
            param[12].Value = _Author.IMSAuthorBlog;
            param[13].Value = _Author.IMSAuthorResearchField;
            param[14].Value = _Author.IMSAuthorResume;

            // ExecuteNonQuery reports rows affected as counted by the server. It can return -1 if
            // the procedure turns row counting off, so zero or -1 does not always mean the author
            // was missing.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
        }

        /// <summary>
        /// The transactional form of the update. It sends the same parameters with the Update
        /// action and uses the caller's transaction instead of opening Conn.SqlConn.
        /// </summary>
        public int Create_AuthorUpdate(System.Data.SqlClient.SqlTransaction transaction, Innovation.Model.Author _Author)
        {
            string sp_name = "CreateUpdateDelete_Author";

            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@DataAction", SqlDbType.Int),
     new SqlParameter("@AuthorId", SqlDbType.Int),
     new SqlParameter("@AuthorName", SqlDbType.VarChar),
     new SqlParameter("@Alias", SqlDbType.VarChar),
     new SqlParameter("@AuthorWorkPlace", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPost", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPosition", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorAdress", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorTel", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorFac", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorEmail", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorPhoto", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorBlog", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResearchField", SqlDbType.VarChar),
     new SqlParameter("@IMS_AuthorResume", SqlDbType.VarChar)
                    };
            param[0].Value = (int)EnumDataAction.Update;
            param[1].Value = _Author.AuthorId;
            param[2].Value = _Author.AuthorName;
            param[3].Value = _Author.Alias;
            param[4].Value = _Author.AuthorWorkPlace;
            param[5].Value = _Author.IMSAuthorPost;
            param[6].Value = _Author.IMSAuthorPosition;
            param[7].Value = _Author.IMSAuthorAdress;
            param[8].Value = _Author.IMSAuthorTel;
            param[9].Value = _Author.IMSAuthorFac;
            param[10].Value = _Author.IMSAuthorEmail;
            param[11].Value = _Author.IMSAuthorPhoto;
            param[12].Value = _Author.IMSAuthorBlog;
            param[13].Value = _Author.IMSAuthorResearchField;
            param[14].Value = _Author.IMSAuthorResume;
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sp_name, param);
        }

        #endregion

        #region 删除

        public int Create_AuthorDelete(int AuthorId)
        {
            string sp_name = "CreateUpdateDelete_Author";

            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@DataAction", SqlDbType.Int),
     new SqlParameter("@AuthorId", SqlDbType.Int)    
                    };
            // Delete must use the same procedure name as insert and update, because the action
            // code alone selects the branch.
            param[0].Value = (int)EnumDataAction.Delete;
            param[1].Value = AuthorId;

            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
        }

        /// <summary>
        /// The transactional form of the delete. It sends the same two parameters on the caller's
        /// transaction and leaves the commit to the caller.
        /// </summary>
        public int Create_AuthorDelete(System.Data.SqlClient.SqlTransaction transaction, int AuthorId)
        {
            string sp_name = "CreateUpdateDelete_Author";

            SqlParameter[] param = new SqlParameter[]{
            new SqlParameter("@DataAction", SqlDbType.Int),
     new SqlParameter("@AuthorId", SqlDbType.Int)    
                    };
            param[0].Value = (int)EnumDataAction.Delete;
            param[1].Value = AuthorId;
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sp_name, param);
        }

        #endregion

        #region 实体类转换

        /// <summary>
        /// Maps one Author table row to a new Author by column name, and returns null when row is
        /// null. Every column read below must exist in the row's table, or the indexer throws.
        /// </summary>
        public Author Populate_Author_FromDr(System.Data.DataRow row)
        {
            Author _Author = new Author();
            if (row != null)
            {
                // Convert.ToInt32 on DBNull throws InvalidCastException, so a row without an
                // AuthorId cannot be mapped.
                _Author.AuthorId = Convert.ToInt32(row["AuthorId"]);

                // The string columns use ToString, so a DBNull value becomes an empty string
                // rather than null. After a round trip through this method, an empty field and a
                // NULL column look the same.
                _Author.AuthorName = row["AuthorName"].ToString();

                _Author.Alias = row["Alias"].ToString();

                _Author.AuthorWorkPlace = row["AuthorWorkPlace"].ToString();

                _Author.IMSAuthorPost = row["IMS_AuthorPost"].ToString();

                _Author.IMSAuthorPosition = row["IMS_AuthorPosition"].ToString();

                _Author.IMSAuthorAdress = row["IMS_AuthorAdress"].ToString();

                _Author.IMSAuthorTel = row["IMS_AuthorTel"].ToString();

                _Author.IMSAuthorFac = row["IMS_AuthorFac"].ToString();

                _Author.IMSAuthorEmail = row["IMS_AuthorEmail"].ToString();

                _Author.IMSAuthorPhoto = row["IMS_AuthorPhoto"].ToString();

                _Author.IMSAuthorBlog = row["IMS_AuthorBlog"].ToString();

                _Author.IMSAuthorResearchField = row["IMS_AuthorResearchField"].ToString();

                _Author.IMSAuthorResume = row["IMS_AuthorResume"].ToString();

            }
            else return null;
            return _Author;
        }

        #endregion

        #region 单个查询

        /// <summary>
        /// Looks up one author by key with a parameterized text query. It returns the mapped first
        /// row, or null when the DataSet has no table or the table has no rows.
        /// </summary>
        public Author Get_Author(int authorId)
        {
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@AuthorId", SqlDbType.Int)
                    };
            param[0].Value = authorId;
            // The AuthorId value travels as the @AuthorId parameter, not as concatenated text.
            string strSql = "select * from Author where AuthorId=@AuthorId";
            DataSet _ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql, param);
            // A missing result table and an empty result both end as null. The caller can only
            // tell "not found" from the null, not the reason.
            if (_ds.Tables.Count < 1)
            {
                _ds.Dispose();
                return null;
            }
            else if (_ds.Tables[0].Rows.Count >= 1)
            {
                // Only the first row is mapped; any further rows with the same AuthorId are
                // ignored.
                return Populate_Author_FromDr(_ds.Tables[0].Rows[0]);
            }
            else
                return null;
        }

        #endregion

        #region 列表查询

        /// <summary>
        /// Returns every Author row as an untyped DataSet, with no mapping to Author objects and no
        /// ordering.
        /// </summary>
        public DataSet Get_AuthorAll()
        {
            string strSql = "select * from Author";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

        /// <summary>
        /// Returns all authors after the first nStart by ascending AuthorId. For example, with
        /// nStart=0 the subquery "top 0" is empty, so NOT IN keeps every row. The outer query has
        /// no ORDER BY, so the order of rows in the result is whatever the server returns.
        /// </summary>
        public DataSet Get_AuthorsByStart(int nStart)
        {
            // nStart is an int, so the concatenated text is always a number. A negative value
            // makes "top" invalid in SQL Server, and the query fails.
            string strSql = "Select *  from Author as temp where temp.AuthorId not in (select top " + nStart + " AuthorId from Author order by AuthorId)";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

        /// <summary>
        /// Returns one page of authors ordered by AuthorId, skipping nStart rows and taking up to
        /// nCount. For example, nStart=20 and nCount=10 excludes the 20 lowest AuthorIds and
        /// returns the next 10, the 21st to the 30th. If fewer remain, only those are returned.
        /// </summary>
        public DataSet Get_AuthorsByStart(int nStart, int nCount)
        {
            // Both the inner and the outer query order by AuthorId, which keeps the pages disjoint
            // and contiguous, provided no author is inserted or deleted between calls.
            string strSql = "Select top " + nCount + " *  from Author as temp where temp.AuthorId not in (select top " + nStart + " AuthorId from Author order by AuthorId) order by AuthorId";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSql);
        }

        #endregion

        #region 外键约束先关数据

        /// <summary>
        /// Calls SelectPKByFK_AuthorArticle_Author for one author and maps each row to an
        /// AuthorArticle. It returns null, not an empty list, when there is no table or no row, so
        /// callers must check for null before iterating.
        /// </summary>
        public IList<AuthorArticle> SelectFKByFK_AuthorArticle_AuthorFROMAuthorArticle(int authorId)
        {
            string sp_name = "SelectPKByFK_AuthorArticle_Author";
            SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@AuthorId", SqlDbType.Int)
                    };
            param[0].Value = authorId;
            // The result DataSet is only disposed on the no-table path; the other paths return
            // without disposing it.
            DataSet _ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
            if (_ds.Tables.Count < 1)
            {
                _ds.Dispose();
                return null;
            }
            else if (_ds.Tables[0].Rows.Count >= 1)
            {
                // A fresh list is built per call, and rows are added in the order the procedure
                // returns them.
                IList<AuthorArticle> listAuthorArticle = new List<AuthorArticle>();
                foreach (DataRow row in _ds.Tables[0].Rows)
                {
                    AuthorArticle _AuthorArticle = new AuthorArticle();
                    _AuthorArticle.AuthorArticleID = Convert.ToInt32(row["AuthorArticleID"]);
                    _AuthorArticle.ArticleId = Convert.ToInt32(row["ArticleId"]);
                    _AuthorArticle.AuthorId = Convert.ToInt32(row["AuthorId"]);
                    // A direct unboxing cast: the error column must come back as smallint. A
                    // DBNull or any other type throws InvalidCastException instead of converting.
                    _AuthorArticle.Error = (short)row["error"];
                    listAuthorArticle.Add(_AuthorArticle);
                }
                return listAuthorArticle;
            }
            else
                return null;
        }
        /// <summary>
        /// Calls SelectPKByFK_IMS_AuthorInstitution_Author for one author and maps each row to
        /// IMSAuthorInstitution. It follows the same null-on-empty rule as the other linked-table
        /// lookups.
        /// </summary>
        public IList<IMSAuthorInstitution> SelectFKByFK_IMS_AuthorInstitution_AuthorFROMIMS_AuthorInstitution(int authorId)
        {
            string sp_name = "SelectPKByFK_IMS_AuthorInstitution_Author";
            SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@AuthorId", SqlDbType.Int)
                    };
            param[0].Value = authorId;
            DataSet _ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
            if (_ds.Tables.Count < 1)
            {
                _ds.Dispose();
                return null;
            }
            else if (_ds.Tables[0].Rows.Count >= 1)
            {
                IList<IMSAuthorInstitution> listIMSAuthorInstitution = new List<IMSAuthorInstitution>();
                foreach (DataRow row in _ds.Tables[0].Rows)
                {
                    IMSAuthorInstitution _IMSAuthorInstitution = new IMSAuthorInstitution();
                    _IMSAuthorInstitution.IMSAuthorInstitutionID = Convert.ToInt32(row["IMS_AuthorInstitutionID"]);
                    _IMSAuthorInstitution.IMSAuthorID = Convert.ToInt32(row["IMS_AuthorID"]);
                    _IMSAuthorInstitution.IMSInstitutionID = Convert.ToInt32(row["IMS_InstitutionID"]);
                    // Every ID column goes through Convert.ToInt32, so a NULL in any of them, such
                    // as a missing department, throws for the whole call.
                    _IMSAuthorInstitution.IMSInstitutionDepartID = Convert.ToInt32(row["IMS_InstitutionDepartID"]);
                    listIMSAuthorInstitution.Add(_IMSAuthorInstitution);
                }
                return listIMSAuthorInstitution;
            }
            else
                return null;
        }
        /// <summary>
        /// Calls SelectPKByFK_IMS_AuthorKnowNode_Author for one author and maps each row to
        /// IMSAuthorKnowNode, mixing int, string and double columns.
        /// </summary>
        public IList<IMSAuthorKnowNode> SelectFKByFK_IMS_AuthorKnowNode_AuthorFROMIMS_AuthorKnowNode(int authorId)
        {
            string sp_name = "SelectPKByFK_IMS_AuthorKnowNode_Author";
            SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@AuthorId", SqlDbType.Int)
                    };
            param[0].Value = authorId;
            DataSet _ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
            if (_ds.Tables.Count < 1)
            {
                _ds.Dispose();
                return null;
            }
            else if (_ds.Tables[0].Rows.Count >= 1)
            {
                IList<IMSAuthorKnowNode> listIMSAuthorKnowNode = new List<IMSAuthorKnowNode>();
                foreach (DataRow row in _ds.Tables[0].Rows)
                {
                    IMSAuthorKnowNode _IMSAuthorKnowNode = new IMSAuthorKnowNode();
                    _IMSAuthorKnowNode.IMSAuthorKnowNodeID = Convert.ToInt32(row["IMS_AuthorKnowNodeID"]);
                    _IMSAuthorKnowNode.IMSAuthorID = Convert.ToInt32(row["IMS_AuthorID"]);
                    _IMSAuthorKnowNode.IMSKnowTreeName = row["IMS_KnowTreeName"].ToString();
                    _IMSAuthorKnowNode.IMSKnowNodeSerial = row["IMS_KnowNodeSerial"].ToString();
                    _IMSAuthorKnowNode.IMSKnowNodeName = row["IMS_KnowNodeName"].ToString();
                    _IMSAuthorKnowNode.IMSKnowNodeWeight = Convert.ToDouble(row["IMS_KnowNodeWeight"]);
                    listIMSAuthorKnowNode.Add(_IMSAuthorKnowNode);
                }
                return listIMSAuthorKnowNode;
            }
            else
                return null;
        }
        /// <summary>
        /// Loads rows from SelectPKByFK_IMS_AuthorsLinked_AuthorOne. The mapping is identical to
        /// the AuthorTwo method below; only the procedure name differs, so a change to one mapping
        /// must be copied to the other.
        /// </summary>
        public IList<IMSAuthorsLinked> SelectFKByFK_IMS_AuthorsLinked_AuthorOneFROMIMS_AuthorsLinked(int authorId)
        {
            string sp_name = "SelectPKByFK_IMS_AuthorsLinked_AuthorOne";
            SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@AuthorId", SqlDbType.Int)
                    };
            param[0].Value = authorId;
            DataSet _ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
            if (_ds.Tables.Count < 1)
            {
                _ds.Dispose();
                return null;
            }
            else if (_ds.Tables[0].Rows.Count >= 1)
            {
                IList<IMSAuthorsLinked> listIMSAuthorsLinked = new List<IMSAuthorsLinked>();
                foreach (DataRow row in _ds.Tables[0].Rows)
                {
                    IMSAuthorsLinked _IMSAuthorsLinked = new IMSAuthorsLinked();
                    _IMSAuthorsLinked.IMSAuthorsLinkedID = Convert.ToInt32(row["IMS_AuthorsLinkedID"]);
                    _IMSAuthorsLinked.IMSAuthorOneId = Convert.ToInt32(row["IMS_AuthorOneId"]);
                    _IMSAuthorsLinked.IMSAuthorTwoId = Convert.ToInt32(row["IMS_AuthorTwoId"]);
                    _IMSAuthorsLinked.IMSAuthorRelationID = Convert.ToInt32(row["IMS_AuthorRelationID"]);
                    _IMSAuthorsLinked.IMSAuthorsLinkedWeight = Convert.ToDouble(row["IMS_AuthorsLinkedWeight"]);
                    _IMSAuthorsLinked.IMSAuthorsDomain = row["IMS_AuthorsDomain"].ToString();
                    listIMSAuthorsLinked.Add(_IMSAuthorsLinked);
                }
                return listIMSAuthorsLinked;
            }
            else
                return null;
        }
        /// <summary>
        /// The twin of the AuthorOne lookup, calling SelectPKByFK_IMS_AuthorsLinked_AuthorTwo. It
        /// returns the same IMSAuthorsLinked shape and returns null when there is no table or no
        /// row.
        /// </summary>
        public IList<IMSAuthorsLinked> SelectFKByFK_IMS_AuthorsLinked_AuthorTwoFROMIMS_AuthorsLinked(int authorId)
        {
            string sp_name = "SelectPKByFK_IMS_AuthorsLinked_AuthorTwo";
            SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@AuthorId", SqlDbType.Int)
                    };
            param[0].Value = authorId;
            DataSet _ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp_name, param);
            if (_ds.Tables.Count < 1)
            {
                _ds.Dispose();
                return null;
            }
            else if (_ds.Tables[0].Rows.Count >= 1)
            {
                IList<IMSAuthorsLinked> listIMSAuthorsLinked = new List<IMSAuthorsLinked>();
                foreach (DataRow row in _ds.Tables[0].Rows)
                {
                    IMSAuthorsLinked _IMSAuthorsLinked = new IMSAuthorsLinked();
                    _IMSAuthorsLinked.IMSAuthorsLinkedID = Convert.ToInt32(row["IMS_AuthorsLinkedID"]);
                    _IMSAuthorsLinked.IMSAuthorOneId = Convert.ToInt32(row["IMS_AuthorOneId"]);
                    _IMSAuthorsLinked.IMSAuthorTwoId = Convert.ToInt32(row["IMS_AuthorTwoId"]);
                    _IMSAuthorsLinked.IMSAuthorRelationID = Convert.ToInt32(row["IMS_AuthorRelationID"]);
                    _IMSAuthorsLinked.IMSAuthorsLinkedWeight = Convert.ToDouble(row["IMS_AuthorsLinkedWeight"]);
                    _IMSAuthorsLinked.IMSAuthorsDomain = row["IMS_AuthorsDomain"].ToString();
                    listIMSAuthorsLinked.Add(_IMSAuthorsLinked);
                }
                return listIMSAuthorsLinked;
            }
            else
                return null;
        }

        #endregion

        #endregion
    }
}
