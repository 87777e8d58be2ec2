/*
 * Reads and writes rows of the IMS_AuthorRelation table and reads the IMS_AuthorsLinked rows that
 * point at a relation. Inserts, updates and deletes all call one stored procedure,
 * CreateUpdateDelete_IMS_AuthorRelation, and choose the action with an EnumDataAction code in
 * @DataAction. Each write has two overloads: one runs on Conn.SqlConn, and one runs inside a
 * SqlTransaction that the caller owns, commits and rolls back. Reads use inline SQL or a second
 * stored procedure. They return either DataSets or model objects built from DataRows. No state is
 * kept between calls, since each method builds its own parameter array.
 */
namespace Innovation.Dal
{
using System;

using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using Innovation.Common;
using Innovation.Model;
using Innovation.IDal;
using Innovation.Dal;
public class IMSAuthorRelationDal:IIMSAuthorRelationDal
{
#region Constructors

	public IMSAuthorRelationDal()
	{
	}
	#endregion

#region Methods
	/// <summary>
	/// Returns the first cell of the procedure's result cast to int. The cast throws if the
	/// procedure selects nothing or selects a non-int value, so the insert branch must end with a
	/// single int value.
	/// </summary>
	public  int Create_IMSAuthorRelationInsert(Innovation.Model.IMSAuthorRelation _IMSAuthorRelation)
	{
	    string sp = "CreateUpdateDelete_IMS_AuthorRelation";
	    // Values are assigned by position below, so the order of this array must stay @DataAction,
	    // ID, name.
	    SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
new SqlParameter("@IMS_AuthorRelationName", SqlDbType.VarChar) };
spParms[0].Value = (int)EnumDataAction.Insert;
spParms[1].Value = _IMSAuthorRelation.IMSAuthorRelationID;
spParms[2].Value = _IMSAuthorRelation.IMSAuthorRelationName;

        return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);

	}
	/// <summary>
	/// Same insert as the overload above, but SqlHelper runs it on the transaction's connection.
	/// Nothing is committed until the caller commits the transaction.
	/// </summary>
	public  int Create_IMSAuthorRelationInsert(SqlTransaction transaction,Innovation.Model.IMSAuthorRelation _IMSAuthorRelation)
	{
	    string sp = "CreateUpdateDelete_IMS_AuthorRelation";
	    SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
new SqlParameter("@IMS_AuthorRelationName", SqlDbType.VarChar) };
spParms[0].Value = (int)EnumDataAction.Insert;
spParms[1].Value = _IMSAuthorRelation.IMSAuthorRelationID;
spParms[2].Value = _IMSAuthorRelation.IMSAuthorRelationName;

        return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, sp, spParms);
	}
    /// <summary>
    /// Returns ExecuteNonQuery's affected-row count, not an ID. The count SQL Server reports
    /// depends on what the procedure does.
    /// </summary>
    public int Create_IMSAuthorRelationUpdate(Innovation.Model.IMSAuthorRelation _IMSAuthorRelation)
    {
        string sp = "CreateUpdateDelete_IMS_AuthorRelation";                                               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
new SqlParameter("@IMS_AuthorRelationName", SqlDbType.VarChar) };
spParms[0].Value = (int)EnumDataAction.Update;
spParms[1].Value = _IMSAuthorRelation.IMSAuthorRelationID;
spParms[2].Value = _IMSAuthorRelation.IMSAuthorRelationName;

        return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
    }
    /// <summary>
    /// Transactional form of the update. The caller decides whether to commit or roll back.
    /// </summary>
    public int Create_IMSAuthorRelationUpdate(SqlTransaction transaction, Innovation.Model.IMSAuthorRelation _IMSAuthorRelation)
    {
        string sp = "CreateUpdateDelete_IMS_AuthorRelation";                                               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction", SqlDbType.Int),
new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int),
new SqlParameter("@IMS_AuthorRelationName", SqlDbType.VarChar) };
spParms[0].Value = (int)EnumDataAction.Update;
spParms[1].Value = _IMSAuthorRelation.IMSAuthorRelationID;
spParms[2].Value = _IMSAuthorRelation.IMSAuthorRelationName;

        return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sp, spParms);
    }

    /// <summary>
    /// Only the action code and ID are sent. The name parameter is left out entirely, so the delete
    /// is keyed by ID alone.
    /// </summary>
    public  int Create_IMSAuthorRelationDelete(int IMS_AuthorRelationID)
    {
        string sp = "CreateUpdateDelete_IMS_AuthorRelation";
        
               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int) };
spParms[0].Value = (int)EnumDataAction.Delete;
spParms[1].Value = IMS_AuthorRelationID;

        return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
    }
    /// <summary>
    /// Transactional delete, using the same two parameters as the plain delete.
    /// </summary>
    public  int Create_IMSAuthorRelationDelete(SqlTransaction transaction, int IMS_AuthorRelationID)
    {
        string sp = "CreateUpdateDelete_IMS_AuthorRelation";                                                                              
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction", SqlDbType.Int),
            new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int) };
spParms[0].Value = (int)EnumDataAction.Delete;
spParms[1].Value = IMS_AuthorRelationID;

        return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sp, spParms);
    }

	
	
	
#endregion

#region Entity Methods
    /// <summary>
    /// Returns null for a null row, so callers can pass a lookup result straight in. A DBNull ID
    /// makes Convert.ToInt32 throw, while a DBNull name becomes an empty string through ToString.
    /// </summary>
    public Innovation.Model.IMSAuthorRelation Populate_IMSAuthorRelation_FromDr(DataRow row)
	{
        Innovation.Model.IMSAuthorRelation _IMSAuthorRelation = new Innovation.Model.IMSAuthorRelation();
	    if (row != null)
	    {
	        _IMSAuthorRelation.IMSAuthorRelationID = Convert.ToInt32(row["IMS_AuthorRelationID"]);
	        _IMSAuthorRelation.IMSAuthorRelationName = row["IMS_AuthorRelationName"].ToString();
	    }
	    else
	    {
	        return null;
	    }
	    return _IMSAuthorRelation;
	}

    /// <summary>
    /// The ID is passed as a parameter rather than built into the SQL text. Only the first matching
    /// row is mapped.
    /// </summary>
    public Innovation.Model.IMSAuthorRelation Get_IMSAuthorRelation(int iMS_AuthorRelationID)
	{
	    SqlParameter[] spParms;
        spParms = new SqlParameter[]{new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int)};
        spParms[0].Value = iMS_AuthorRelationID;
        string sql = "select * from IMS_AuthorRelation where IMS_AuthorRelationID=@IMS_AuthorRelationID";
        DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql, spParms);
	    // Returns null both when no table comes back and when the table is empty, so callers must
	    // test for null.
	    if (ds.Tables.Count >= 1)
	    {
	        if (ds.Tables[0].Rows.Count < 1)
	        {
	            return null;
	        }
	        else
	        {
                return Populate_IMSAuthorRelation_FromDr(ds.Tables[0].Rows[0]);
	        }
	    }
	    else
	    {
	        ds.Dispose();
	        return null;
	    }
	}

    /// <summary>
    /// The query has no ORDER BY, so row order is whatever SQL Server returns.
    /// </summary>
    public DataSet Get_IMSAuthorRelationAll()
	{
        string sql = "select * from IMS_AuthorRelation";
	    return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
	}

    /// <summary>
    /// Skips the first nStart IDs and returns all remaining rows. For example, nStart 20 drops the
    /// 20 lowest IDs.
    /// </summary>
    public DataSet Get_IMSAuthorRelationsByStart(int nStart)
	{
        // The int is concatenated into the SQL text, so only a number can appear there. With
        // nStart 0 the subquery's TOP 0 is empty, so every row is returned. The outer query has no
        // ORDER BY, so the remaining rows come back in no fixed order.
        string sql = "Select *  from IMS_AuthorRelation as temp where temp.IMS_AuthorRelationID not in (select top " + nStart + " IMS_AuthorRelationID from IMS_AuthorRelation order by IMS_AuthorRelationID)";
        return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
	}
    /// <summary>
    /// Page of up to nCount rows after skipping nStart IDs. For example, nStart 20 and nCount 10
    /// gives the third page of 10, in ID order.
    /// </summary>
    public DataSet Get_IMSAuthorRelationsByStart(int nStart, int nCount)
	{
        // Both TOP values are concatenated ints. For example, with IDs 1 to 35, nStart 30 and
        // nCount 10 skip IDs 1 to 30 and return IDs 31 to 35, giving only 5 rows. With nCount 0 no
        // rows are returned.
        string sql = "Select top " + nCount + " *  from IMS_AuthorRelation as temp where temp.IMS_AuthorRelationID not in (select top " + nStart + " IMS_AuthorRelationID from IMS_AuthorRelation order by IMS_AuthorRelationID) order by IMS_AuthorRelationID";
        return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
	}
	
	#endregion

#region Foreign Methods
	
	
    /// <summary>
    /// Runs the stored procedure for one relation ID and maps every returned row into an
    /// IMSAuthorsLinked. It returns null, not an empty list, when there are no rows or no table.
    /// </summary>
    public IList<IMSAuthorsLinked> SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelationFROMIMS_AuthorsLinked(int iMSAuthorRelationID)
	{
		string sp = "SelectPKByFK_IMS_AuthorsLinked_IMS_AuthorRelation"; 
		              
		SqlParameter[] spParms = new SqlParameter[]{new SqlParameter("@IMS_AuthorRelationID", SqlDbType.Int)};
  		spParms[0].Value = iMSAuthorRelationID;
		DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
		
        if (ds.Tables.Count >= 1)
        {
            if (ds.Tables[0].Rows.Count < 1)
            {
                return null;
            }
            else
            {
                // A new list is built on each call, so callers may change it without affecting
                // other calls.
                IList<IMSAuthorsLinked> listIMSAuthorsLinked = new List<IMSAuthorsLinked>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    IMSAuthorsLinked _IMSAuthorsLinked = new IMSAuthorsLinked();                                                  
                    // Every numeric column goes through Convert, so a DBNull in any of them throws
                    // and the whole call fails instead of skipping that row.
                    _IMSAuthorsLinked.IMSAuthorsLinkedID = Convert.ToInt32(row["IMS_AuthorsLinkedID"]);  
                    _IMSAuthorsLinked.IMSAuthorOneId = Convert.ToInt32(row["IMS_AuthorOneId"]);  
                    _IMSAuthorsLinked.IMSAuthorTwoId = Convert.ToInt32(row["IMS_AuthorTwoId"]);  
                    _IMSAuthorsLinked.IMSAuthorRelationID = Convert.ToInt32(row["IMS_AuthorRelationID"]);  
                    // The weight is read as a double whatever numeric type the column holds, as
                    // long as Convert accepts it.
                    _IMSAuthorsLinked.IMSAuthorsLinkedWeight = Convert.ToDouble(row["IMS_AuthorsLinkedWeight"]);  
                    // A DBNull domain becomes an empty string, so the domain is never null in the
                    // result.
                    _IMSAuthorsLinked.IMSAuthorsDomain = row["IMS_AuthorsDomain"].ToString();      
                                                                                                                                                
                    listIMSAuthorsLinked.Add(_IMSAuthorsLinked);
                }
                return listIMSAuthorsLinked;
            }
        }
        else
        {
            ds.Dispose();
			return null;
        }
	}
	
	
	
	
#endregion

	
}
}
