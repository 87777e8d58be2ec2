/*
 * Data access for the ReferenceArticleType table, returning model objects, DataSets or lists built
 * from rows. Every insert, update and delete goes through one stored procedure, and the
 * @DataAction parameter picks the action. Each write has a form on the shared Conn.SqlConn
 * connection and a form that joins the caller's transaction. The single-row read hands its row to
 * the mapping method, and paging builds its SQL by string concatenation. Lookups that match
 * nothing return null rather than an empty result.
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
/// <summary>
/// Holds no fields, so each call is independent and builds its own parameters.
/// </summary>
public class ReferenceArticleTypeDal:IReferenceArticleTypeDal
{
#region Constructors

	public ReferenceArticleTypeDal()
	{
	}
	#endregion

#region Methods
	/// <summary>
	/// The new record's value is the first column of the first row that the procedure returns; if
	/// that value is null or DBNull, the (int) unboxing cast throws.
	/// </summary>
	public  int Create_ReferenceArticleTypeInsert(Innovation.Model.ReferenceArticleType _ReferenceArticleType)
	{
	    string sp = "CreateUpdateDelete_ReferenceArticleType";
	    SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
// Parameters are set by index, so these positions must follow the order of the array above.
spParms[0].Value = (int)EnumDataAction.Insert;
// The ID is sent on insert too, so all three actions pass the same leading parameters.
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        return (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);

	}
	/// <summary>
	/// Insert run on the caller's transaction; the caller owns commit and rollback.
	/// </summary>
	public  int Create_ReferenceArticleTypeInsert(SqlTransaction transaction,Innovation.Model.ReferenceArticleType _ReferenceArticleType)
	{
	    string sp = "CreateUpdateDelete_ReferenceArticleType";
	    SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
spParms[0].Value = (int)EnumDataAction.Insert;
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        return (int)SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, sp, spParms);
	}
    /// <summary>
    /// Returns the affected-row count reported by ExecuteNonQuery, not an ID.
    /// </summary>
    public int Create_ReferenceArticleTypeUpdate(Innovation.Model.ReferenceArticleType _ReferenceArticleType)
    {
        string sp = "CreateUpdateDelete_ReferenceArticleType";                                               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
spParms[0].Value = (int)EnumDataAction.Update;
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
    }
    /// <summary>
    /// Transactional form of the update, with the same parameters and return.
    /// </summary>
    public int Create_ReferenceArticleTypeUpdate(SqlTransaction transaction, Innovation.Model.ReferenceArticleType _ReferenceArticleType)
    {
        string sp = "CreateUpdateDelete_ReferenceArticleType";                                               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction", SqlDbType.Int),
new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
spParms[0].Value = (int)EnumDataAction.Update;
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sp, spParms);
    }

    public  int Create_ReferenceArticleTypeDelete(int RATId)
    {
        string sp = "CreateUpdateDelete_ReferenceArticleType";
        
               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int) };
spParms[0].Value = (int)EnumDataAction.Delete;
spParms[1].Value = RATId;

        return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
    }
    /// <summary>
    /// Same two parameters as the delete above, but run on the caller's transaction.
    /// </summary>
    public  int Create_ReferenceArticleTypeDelete(SqlTransaction transaction, int RATId)
    {
        string sp = "CreateUpdateDelete_ReferenceArticleType";                                                                              
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction", SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int) };
spParms[0].Value = (int)EnumDataAction.Delete;
spParms[1].Value = RATId;

        return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, sp, spParms);
    }

	
	
	
#endregion

#region Entity Methods
    /// <summary>
    /// Maps one row to the model and returns null for a null row. A DBNull RATId throws in
    /// Convert.ToInt32.
    /// </summary>
    public Innovation.Model.ReferenceArticleType Populate_ReferenceArticleType_FromDr(DataRow row)
	{
        // The model is created before the null check and is thrown away when the row is null.
        Innovation.Model.ReferenceArticleType _ReferenceArticleType = new Innovation.Model.ReferenceArticleType();
	    if (row != null)
	    {
	        _ReferenceArticleType.RATId = Convert.ToInt32(row["RATId"]);
	        // ToString on a DBNull name yields an empty string, so a null name comes back as "".
	        _ReferenceArticleType.RATName = row["RATName"].ToString();
	    }
	    else
	    {
	        return null;
	    }
	    return _ReferenceArticleType;
	}

    /// <summary>
    /// Returns the first matching row, or null when there is no table or no row.
    /// </summary>
    public Innovation.Model.ReferenceArticleType Get_ReferenceArticleType(int rATId)
	{
	    SqlParameter[] spParms;
        spParms = new SqlParameter[]{new SqlParameter("@RATId", SqlDbType.Int)};
        spParms[0].Value = rATId;
        // Unlike the paging queries, the ID goes in as a typed parameter rather than being
        // concatenated.
        string sql = "select * from ReferenceArticleType where RATId=@RATId";
        DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql, spParms);
	    // The Tables.Count check guards against a DataSet with no result table before Tables[0] is
	    // read.
	    if (ds.Tables.Count >= 1)
	    {
	        if (ds.Tables[0].Rows.Count < 1)
	        {
	            return null;
	        }
	        else
	        {
                // Only the first row is mapped; any further rows with the same RATId are ignored.
                return Populate_ReferenceArticleType_FromDr(ds.Tables[0].Rows[0]);
	        }
	    }
	    else
	    {
	        // The DataSet is disposed only on this branch; the other branches return without
	        // disposing it.
	        ds.Dispose();
	        return null;
	    }
	}

    public DataSet Get_ReferenceArticleTypeAll()
	{
        // There is no ORDER BY, so the row order is whatever the server returns.
        string sql = "select * from ReferenceArticleType";
	    return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
	}

    /// <summary>
    /// Skips the first nStart IDs in ID order and returns the rest.
    /// </summary>
    public DataSet Get_ReferenceArticleTypesByStart(int nStart)
	{
        // nStart is concatenated into the SQL. A negative value is rejected by TOP at the server,
        // and 0 skips nothing.
        string sql = "Select *  from ReferenceArticleType as temp where temp.RATId not in (select top " + nStart + " RATId from ReferenceArticleType order by RATId)";
        // The outer query has no ORDER BY, so only the skipped set follows ID order and the
        // remaining rows are unordered.
        return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
	}
    /// <summary>
    /// Page of up to nCount rows after nStart skipped IDs. For example, nStart 0 and nCount 25
    /// gives the 25 rows with the lowest IDs.
    /// </summary>
    public DataSet Get_ReferenceArticleTypesByStart(int nStart, int nCount)
	{
        // Traced with nStart 20 and nCount 10: the subquery picks the 20 lowest RATIds, the outer
        // query excludes them and takes the next 10 in RATId order. A gap in the IDs does not
        // shift the page, because it counts rows, not ID values. With nCount 0 the result is
        // empty.
        string sql = "Select top " + nCount + " *  from ReferenceArticleType as temp where temp.RATId not in (select top " + nStart + " RATId from ReferenceArticleType order by RATId) order by RATId";
        return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
	}
	
	#endregion

#region Foreign Methods
	
	
    /// <summary>
    /// Lists the reference articles of one type. It returns null, not an empty list, when none
    /// match.
    /// </summary>
    public IList<ReferenceArticle> SelectFKByFK_ReferenceArticle_R_ReferenceArticleTypeFROMReferenceArticle(int rATId)
	{
		// The procedure takes a RATId and returns full ReferenceArticle rows, whose columns are
		// read below.
		string sp = "SelectPKByFK_ReferenceArticle_R_ReferenceArticleType"; 
		              
		SqlParameter[] spParms = new SqlParameter[]{new SqlParameter("@RATId", SqlDbType.Int)};
  		spParms[0].Value = rATId;
		// Runs on Conn.SqlConn even when the caller holds a transaction, so it cannot see rows
		// that transaction has not yet committed.
		DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
		
        if (ds.Tables.Count >= 1)
        {
            // An empty table gives null, the same as a missing table, so callers cannot tell the
            // two cases apart.
            if (ds.Tables[0].Rows.Count < 1)
            {
                return null;
            }
            else
            {
                // The list is built only when at least one row exists.
                IList<ReferenceArticle> _List = new List<ReferenceArticle>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ReferenceArticle _ReferenceArticle = new ReferenceArticle();                                                  
                    // A DBNull in any integer column throws during conversion and fails the whole
                    // call. DBNull in the text columns becomes an empty string.
                    _ReferenceArticle.ReferenceArticleId = Convert.ToInt32(row["ReferenceArticleId"]);  
                    _ReferenceArticle.ArticleId = Convert.ToInt32(row["ArticleId"]);  
                    _ReferenceArticle.RATId = Convert.ToInt32(row["RATId"]);  
                    _ReferenceArticle.RAName = row["RAName"].ToString();    
                    _ReferenceArticle.RAUrl = row["RAUrl"].ToString();    
                    _ReferenceArticle.RAAuthor = row["RAAuthor"].ToString();    
                    _ReferenceArticle.RAOther = row["RAOther"].ToString();    
                                                                                                                                                
                    // Items are added in the order the procedure returns the rows.
                    _List.Add(_ReferenceArticle);
                }
                return _List;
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
