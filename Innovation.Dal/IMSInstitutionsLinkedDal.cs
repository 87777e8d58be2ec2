/*
 * Maps IMSInstitutionsLinked model objects to and from the IMS_InstitutionsLinked table and reads
 * the institution and relation records that a link points to. Insert, update and delete all call
 * one stored procedure, and its @DataAction parameter picks the operation. Each write comes as a
 * pair of overloads: one runs on Conn.SqlConn and the other joins a SqlTransaction the caller
 * supplies. A read by id uses parameterised SQL text and turns the row into a model through
 * Populate_IMSInstitutionsLinked_FromDr, while the full and paged reads return their DataSets
 * unchanged. The three foreign-key lookups each call their own stored procedure and build a model
 * only when exactly one row comes back. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Innovation.Common;
using Innovation.IDal;
using log4net;
using System.Data.OleDb;
using Innovation.Model;

namespace Innovation.Dal
{
    /// <summary>
    /// 数据访问类:IMSInstitutionsLinkedDal
    /// </summary>
    public class IMSInstitutionsLinkedDal : Innovation.IDal.IIMSInstitutionsLinkedDal, Innovation.IDal.IIMSInstitutionsLinkedDalBase
    {
        #region
        /// <summary>
        /// The class has no fields, so any instance behaves the same as any other.
        /// </summary>
        public IMSInstitutionsLinkedDal()
        { }
        #endregion

        #region  BasicMethod




        /// <summary>
        ///  创建IMS_InstitutionsLinked的Insert
        /// </summary>
        public int Create_IMSInstitutionsLinkedInsert(Innovation.Model.IMSInstitutionsLinked _IMSInstitutionsLinked)
        {
            // All six write methods use this same procedure name; they differ only in the
            // @DataAction value and in how many parameters they send.
            string storeProcName = "CreateUpdateDelete_IMS_InstitutionsLinked";
            // Values are assigned below by array index, so the order here must match the index
            // lines; adding a parameter means updating both places.
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@IMS_InstitutionsLinkedID", SqlDbType.Int),
				 new SqlParameter("@IMS_InstitutionOneID", SqlDbType.Int), 
				 new SqlParameter("@IMS_InstitutionTwoID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationRelationID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationsLinkedWeight", SqlDbType.Float), 
				 new SqlParameter("@IMS_OrganizationsDomain", SqlDbType.VarChar) 
            };
            // The enum value is cast to int because @DataAction is declared SqlDbType.Int; the
            // procedure branches on it.
            spParameters[0].Value = (int)EnumDataAction.Insert;
            // The id is sent on insert as well, so the insert and update parameter layouts stay
            // identical.
            spParameters[1].Value = _IMSInstitutionsLinked.IMSInstitutionsLinkedID;
            spParameters[2].Value = _IMSInstitutionsLinked.IMSInstitutionOneID;
            spParameters[3].Value = _IMSInstitutionsLinked.IMSInstitutionTwoID;
            spParameters[4].Value = _IMSInstitutionsLinked.IMSOrganizationRelationID;
            spParameters[5].Value = _IMSInstitutionsLinked.IMSOrganizationsLinkedWeight;
            // No size is given for the VarChar parameter, so ADO.NET infers the size from the
            // string that is assigned.
            spParameters[6].Value = _IMSInstitutionsLinked.IMSOrganizationsDomain;
            // The scalar is unboxed straight to int. The procedure must therefore select an int in
            // the first column of the first row on insert. A null result would throw a
            // NullReferenceException, and a value of any other type would throw an
            // InvalidCastException.
            return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, storeProcName, spParameters);
        }
        /// <summary>
        ///  创建IMS_InstitutionsLinked的Insert事务
        /// </summary>
        public int Create_IMSInstitutionsLinkedInsert(SqlTransaction transaction, Innovation.Model.IMSInstitutionsLinked _IMSInstitutionsLinked)
        {
            // Same as the non-transaction insert, except that it runs on the caller's transaction.
            // The caller owns that connection and must commit or roll back.
            string storeProcName = "CreateUpdateDelete_IMS_InstitutionsLinked";
            SqlParameter[] spParameters = new SqlParameter[]{				
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@IMS_InstitutionsLinkedID", SqlDbType.Int),
				 new SqlParameter("@IMS_InstitutionOneID", SqlDbType.Int), 
				 new SqlParameter("@IMS_InstitutionTwoID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationRelationID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationsLinkedWeight", SqlDbType.Float), 
				 new SqlParameter("@IMS_OrganizationsDomain", SqlDbType.VarChar) 
            };
            spParameters[0].Value = (int)EnumDataAction.Insert;
            spParameters[1].Value = _IMSInstitutionsLinked.IMSInstitutionsLinkedID;
            spParameters[2].Value = _IMSInstitutionsLinked.IMSInstitutionOneID;
            spParameters[3].Value = _IMSInstitutionsLinked.IMSInstitutionTwoID;
            spParameters[4].Value = _IMSInstitutionsLinked.IMSOrganizationRelationID;
            spParameters[5].Value = _IMSInstitutionsLinked.IMSOrganizationsLinkedWeight;
            spParameters[6].Value = _IMSInstitutionsLinked.IMSOrganizationsDomain;
            // Passing the transaction instead of a connection string makes the insert part of the
            // caller's unit of work.
            return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, storeProcName, spParameters);
        }

        /// <summary>
        /// 创建IMS_InstitutionsLinked的Update
        /// </summary>
        public int Create_IMSInstitutionsLinkedUpdate(Innovation.Model.IMSInstitutionsLinked _IMSInstitutionsLinked)
        {
            string storeProcName = "CreateUpdateDelete_IMS_InstitutionsLinked";
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@IMS_InstitutionsLinkedID", SqlDbType.Int),
				 new SqlParameter("@IMS_InstitutionOneID", SqlDbType.Int), 
				 new SqlParameter("@IMS_InstitutionTwoID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationRelationID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationsLinkedWeight", SqlDbType.Float), 
				 new SqlParameter("@IMS_OrganizationsDomain", SqlDbType.VarChar) 
            };
            // Update sends the full parameter set, so every column is overwritten with the model's
            // current values, not only the changed ones.
            spParameters[0].Value = (int)EnumDataAction.Update;
            spParameters[1].Value = _IMSInstitutionsLinked.IMSInstitutionsLinkedID;
            spParameters[2].Value = _IMSInstitutionsLinked.IMSInstitutionOneID;
            spParameters[3].Value = _IMSInstitutionsLinked.IMSInstitutionTwoID;
            spParameters[4].Value = _IMSInstitutionsLinked.IMSOrganizationRelationID;
            spParameters[5].Value = _IMSInstitutionsLinked.IMSOrganizationsLinkedWeight;
            spParameters[6].Value = _IMSInstitutionsLinked.IMSOrganizationsDomain;
            // ExecuteNonQuery returns the affected-row count that the server reports. It can be -1
            // if the procedure turns row counts off.
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, storeProcName, spParameters);
        }
        /// <summary>
        /// 创建IMS_InstitutionsLinked的Update事务
        /// </summary>
        public int Create_IMSInstitutionsLinkedUpdate(SqlTransaction transaction, Innovation.Model.IMSInstitutionsLinked _IMSInstitutionsLinked)
        {
            // Transaction variant of the update; its parameters are the same as in the
            // connection-string version.
            string storeProcName = "CreateUpdateDelete_IMS_InstitutionsLinked";
            SqlParameter[] spParameters = new SqlParameter[]{					
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@IMS_InstitutionsLinkedID", SqlDbType.Int),
				 new SqlParameter("@IMS_InstitutionOneID", SqlDbType.Int), 
				 new SqlParameter("@IMS_InstitutionTwoID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationRelationID", SqlDbType.Int), 
				 new SqlParameter("@IMS_OrganizationsLinkedWeight", SqlDbType.Float), 
				 new SqlParameter("@IMS_OrganizationsDomain", SqlDbType.VarChar) 
            };
            spParameters[0].Value = (int)EnumDataAction.Update;
            spParameters[1].Value = _IMSInstitutionsLinked.IMSInstitutionsLinkedID;
            spParameters[2].Value = _IMSInstitutionsLinked.IMSInstitutionOneID;
            spParameters[3].Value = _IMSInstitutionsLinked.IMSInstitutionTwoID;
            spParameters[4].Value = _IMSInstitutionsLinked.IMSOrganizationRelationID;
            spParameters[5].Value = _IMSInstitutionsLinked.IMSOrganizationsLinkedWeight;
            spParameters[6].Value = _IMSInstitutionsLinked.IMSOrganizationsDomain;
            // The update runs inside the caller's transaction, so it stays uncommitted until the
            // caller commits.
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, storeProcName, spParameters);
        }

        /// <summary>
        /// 创建IMS_InstitutionsLinked的Delete
        /// </summary>
        public int Create_IMSInstitutionsLinkedDelete(int IMS_InstitutionsLinkedID)
        {
            // Delete sends only the action and the id. The procedure's other parameters must have
            // defaults, or the call fails.
            string storeProcName = "CreateUpdateDelete_IMS_InstitutionsLinked";
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@IMS_InstitutionsLinkedID", SqlDbType.Int)
            };
            // The Delete action together with the id is enough for the procedure to pick the row.
            spParameters[0].Value = (int)EnumDataAction.Delete;
            spParameters[1].Value = IMS_InstitutionsLinkedID;
            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, storeProcName, spParameters);
        }
        /// <summary>
        /// 创建IMS_InstitutionsLinked的Delete事务
        /// </summary>
        public int Create_IMSInstitutionsLinkedDelete(SqlTransaction transaction, int IMS_InstitutionsLinkedID)
        {
            // Transaction variant of the delete; the caller decides whether the removal is
            // committed.
            string storeProcName = "CreateUpdateDelete_IMS_InstitutionsLinked";
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@DataAction", SqlDbType.Int),
				new SqlParameter("@IMS_InstitutionsLinkedID", SqlDbType.Int)
            };
            spParameters[0].Value = (int)EnumDataAction.Delete;
            spParameters[1].Value = IMS_InstitutionsLinkedID;
            // The returned count follows the same rules as the non-transaction update and delete.
            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, storeProcName, spParameters);
        }
        /// <summary>
        /// 从DataRow中生成IMS_InstitutionsLinked的Model实例
        /// </summary>
        public Innovation.Model.IMSInstitutionsLinked Populate_IMSInstitutionsLinked_FromDr(DataRow row)
        {
            // The model is created before the null check. For a null row it is discarded and null
            // is returned instead of an empty model.
            Innovation.Model.IMSInstitutionsLinked _IMSInstitutionsLinked = new Innovation.Model.IMSInstitutionsLinked();
            if (row != null)
            {
                // Convert.ToInt32 throws an InvalidCastException on DBNull, so the four id columns
                // must hold values in every row that is read.
                _IMSInstitutionsLinked.IMSInstitutionsLinkedID = Convert.ToInt32(row["IMS_InstitutionsLinkedID"]);
                _IMSInstitutionsLinked.IMSInstitutionOneID = Convert.ToInt32(row["IMS_InstitutionOneID"]);
                _IMSInstitutionsLinked.IMSInstitutionTwoID = Convert.ToInt32(row["IMS_InstitutionTwoID"]);
                _IMSInstitutionsLinked.IMSOrganizationRelationID = Convert.ToInt32(row["IMS_OrganizationRelationID"]);
                _IMSInstitutionsLinked.IMSOrganizationsLinkedWeight = Convert.ToDouble(row["IMS_OrganizationsLinkedWeight"]);
                // ToString on DBNull gives an empty string, so a null domain reads back as ""
                // rather than null.
                _IMSInstitutionsLinked.IMSOrganizationsDomain = row["IMS_OrganizationsDomain"].ToString();
            }
            else { return null; }
            return _IMSInstitutionsLinked;
        }
        /// <summary>
        /// 通过IMS_InstitutionsLinked的ID获取Model
        /// </summary>
        public Innovation.Model.IMSInstitutionsLinked Get_IMSInstitutionsLinked(int iMS_InstitutionsLinkedID)
        {
            // The id goes in as a parameter rather than into the SQL text, unlike the paged
            // queries below.
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@IMS_InstitutionsLinkedID", SqlDbType.Int)
            };
            spParameters[0].Value = iMS_InstitutionsLinkedID;
            // select * relies on the column names matching those that
            // Populate_IMSInstitutionsLinked_FromDr reads by name.
            string sqlSelect = "select * from IMS_InstitutionsLinked where IMS_InstitutionsLinkedID=@IMS_InstitutionsLinkedID";
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sqlSelect, spParameters);
            // A result with no tables yields null, the same as a query that finds no row.
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // At least one row is accepted. If several rows share the id, the first in returned
            // order is used.
            if (ds.Tables[0].Rows.Count >= 1)
            {
                return Populate_IMSInstitutionsLinked_FromDr(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取所有IMS_InstitutionsLinked
        /// </summary>
        public DataSet Get_IMSInstitutionsLinkedAll()
        {
            // Returns the whole table without paging. Callers read columns by the same names that
            // the populate method uses.
            string sqlSelect = "select * from IMS_InstitutionsLinked";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sqlSelect);
        }
        /// <summary>
        /// 根据IMS_InstitutionsLinked起始数量获取IMS_InstitutionsLinked集合（排除前nStart行）
        /// </summary>
        public DataSet Get_IMSInstitutionsLinkedsByStart(int nStart)
        {
            // nStart is written into the SQL text, so it must be a non-negative int. Rows are
            // skipped by excluding the ids that "top nStart" returns. The first rows are those with
            // the lowest ids. With nStart 0, nothing is excluded and every row comes back.
            string cmdText = "Select *  from IMS_InstitutionsLinked as temp where temp.IMS_InstitutionsLinkedID not in (select top " + nStart +
                            " IMS_InstitutionsLinkedID from IMS_InstitutionsLinked order by IMS_InstitutionsLinkedID)";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, cmdText);
        }
        /// <summary>
        /// 根据IMS_InstitutionsLinked起始数量和结束数量获取IMS_InstitutionsLinked集合（取范围）
        /// </summary>
        public DataSet Get_IMSInstitutionsLinkedsByStart(int nStart, int nCount)
        {
            // Gives up to nCount rows whose ids are not among the first nStart ids. For example,
            // nStart 20 and nCount 10 returns rows 21 to 30 in id order. Both numbers are written
            // into the SQL text, so they must be non-negative ints.
            string cmdText = "Select top " + nCount +
                            " *  from IMS_InstitutionsLinked as temp where temp.IMS_InstitutionsLinkedID not in (select top " + nStart +
                            " IMS_InstitutionsLinkedID from IMS_InstitutionsLinked order by IMS_InstitutionsLinkedID) order by IMS_InstitutionsLinkedID";
            return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, cmdText);
        }

        #endregion  BasicMethod

        #region 获取外键_获取实体方法

        /// <summary>
        /// 通过存储过程获取IMS_InstitutionOneID外键IMS_InstitutionID在IMS_Institution中，多对一，对应的实体.
        /// </summary>
        public Innovation.Model.IMSInstitution SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOneFROMIMS_Institution(int iMSInstitutionOneID)
        {
            // The lookup goes through a stored procedure rather than SQL text, so which columns
            // come back is decided by the procedure.
            string storeProcName = "SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOne";
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@IMS_InstitutionOneID", SqlDbType.Int)
            };
            // The value passed is the link's first-institution id, which the procedure matches
            // against institution records.
            spParameters[0].Value = iMSInstitutionOneID;
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storeProcName, spParameters);
            // A result with no tables yields null.
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // Exactly one row is required. Zero rows or several rows both give null, whereas
            // Get_IMSInstitutionsLinked takes the first of several.
            if (ds.Tables[0].Rows.Count == 1)
            {
                Innovation.Model.IMSInstitution _IMSInstitution = new Innovation.Model.IMSInstitution();
                // A row taken from a DataRowCollection by index is not null here, so in practice
                // the else branch returns nothing new.
                if (ds.Tables[0].Rows[0] != null)
                {
                    // Only the id uses Convert.ToInt32 and throws on DBNull. The text columns use
                    // ToString and turn DBNull into "".
                    _IMSInstitution.IMSInstitutionID = Convert.ToInt32(ds.Tables[0].Rows[0]["IMS_InstitutionID"]);
                    _IMSInstitution.IMSInstitutionName = ds.Tables[0].Rows[0]["IMS_InstitutionName"].ToString();
                    _IMSInstitution.IMSInstitutionType = ds.Tables[0].Rows[0]["IMS_InstitutionType"].ToString();
                    _IMSInstitution.IMSInstitutionAdr = ds.Tables[0].Rows[0]["IMS_InstitutionAdr"].ToString();
                    _IMSInstitution.IMSInstitutionPost = ds.Tables[0].Rows[0]["IMS_InstitutionPost"].ToString();
                    _IMSInstitution.IMSInstitutionTel = ds.Tables[0].Rows[0]["IMS_InstitutionTel"].ToString();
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

        /// <summary>
        /// 通过存储过程获取IMS_OrganizationRelationID外键IMS_InstitutionRelationID在IMS_InstitutionRelation中，多对一，对应的实体.
        /// </summary>
        public Innovation.Model.IMSInstitutionRelation SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelationFROMIMS_InstitutionRelation(int iMSOrganizationRelationID)
        {
            // Resolves the link's relation id to its relation record through a separate stored
            // procedure.
            string storeProcName = "SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelation";
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@IMS_OrganizationRelationID", SqlDbType.Int)
            };
            // The model property is named IMSOrganizationRelationID, but it is sent as
            // @IMS_OrganizationRelationID to match the procedure's parameter.
            spParameters[0].Value = iMSOrganizationRelationID;
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storeProcName, spParameters);
            // A result with no tables yields null.
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // As with the institution lookups, any row count other than one gives null.
            if (ds.Tables[0].Rows.Count == 1)
            {
                Innovation.Model.IMSInstitutionRelation _IMS_InstitutionRelation = new Innovation.Model.IMSInstitutionRelation();
                if (ds.Tables[0].Rows[0] != null)
                {
                    // Only two columns are mapped. Any further columns the procedure returns are
                    // ignored.
                    _IMS_InstitutionRelation.IMSInstitutionRelationID = Convert.ToInt32(ds.Tables[0].Rows[0]["IMS_InstitutionRelationID"]);
                    _IMS_InstitutionRelation.IMSInstitutionRelationName = ds.Tables[0].Rows[0]["IMS_InstitutionRelationName"].ToString();
                }
                else
                {
                    return null;
                }
                return _IMS_InstitutionRelation;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 通过存储过程获取IMS_InstitutionTwoID外键IMS_InstitutionID在IMS_Institution中，多对一，对应的实体.
        /// </summary>
        public Innovation.Model.IMSInstitution SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwoFROMIMS_Institution(int iMSInstitutionTwoID)
        {
            // Works the same way as the first-institution lookup, but for the link's second
            // institution and through its own procedure.
            string storeProcName = "SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwo";
            SqlParameter[] spParameters = new SqlParameter[]{
				new SqlParameter("@IMS_InstitutionTwoID", SqlDbType.Int)
            };
            // The second-institution id of the link is the only input.
            spParameters[0].Value = iMSInstitutionTwoID;
            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storeProcName, spParameters);
            // A result with no tables yields null.
            if (ds.Tables.Count < 1)
            {
                ds.Dispose();
                return null;
            }
            // A single matching row is required; otherwise the method returns null.
            if (ds.Tables[0].Rows.Count == 1)
            {
                Innovation.Model.IMSInstitution _IMSInstitution = new Innovation.Model.IMSInstitution();
                if (ds.Tables[0].Rows[0] != null)
                {
                    // The column mapping repeats the first-institution lookup, so a column change
                    // in IMS_Institution must be made in both methods.
                    _IMSInstitution.IMSInstitutionID = Convert.ToInt32(ds.Tables[0].Rows[0]["IMS_InstitutionID"]);
                    _IMSInstitution.IMSInstitutionName = ds.Tables[0].Rows[0]["IMS_InstitutionName"].ToString();
                    _IMSInstitution.IMSInstitutionType = ds.Tables[0].Rows[0]["IMS_InstitutionType"].ToString();
                    _IMSInstitution.IMSInstitutionAdr = ds.Tables[0].Rows[0]["IMS_InstitutionAdr"].ToString();
                    _IMSInstitution.IMSInstitutionPost = ds.Tables[0].Rows[0]["IMS_InstitutionPost"].ToString();
                    _IMSInstitution.IMSInstitutionTel = ds.Tables[0].Rows[0]["IMS_InstitutionTel"].ToString();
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
