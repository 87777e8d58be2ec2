namespace Innovation.Dal
{
using System;

using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using Innovation.Model;
using Innovation.IDal;
using Innovation.Dal;
public class ReferenceArticleTypeDal:IReferenceArticleTypeDal
{
#region Constructors

	public ReferenceArticleTypeDal()
	{
	}
	#endregion

#region Methods
	public  int Create_ReferenceArticleTypeInsert(Innovation.Model.ReferenceArticleType _ReferenceArticleType)
	{
	    string sp = "CreateUpdateDelete_ReferenceArticleType";
	    int result;
	    SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
spParms[0].Value = 0;
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        result = (int)SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
		return result;

	}
	/// <summary>
	/// Insert run on the caller's transaction; the caller owns commit and rollback.
	/// </summary>
	public  int Create_ReferenceArticleTypeInsert(SqlTransaction sp,Innovation.Model.ReferenceArticleType _ReferenceArticleType)
	{
	    string sp0 = "CreateUpdateDelete_ReferenceArticleType";
	    int result;
	    SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
spParms[0].Value = 0;
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        result = (int)SqlHelper.ExecuteScalar(sp, CommandType.StoredProcedure, sp0, spParms);
		return result;
	}
    public int Create_ReferenceArticleTypeUpdate(Innovation.Model.ReferenceArticleType _ReferenceArticleType)
    {
        string sp = "CreateUpdateDelete_ReferenceArticleType";                                               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
spParms[0].Value = 1;
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
    }
    /// <summary>
    /// Transactional form of the update, with the same parameters and return.
    /// </summary>
    public int Create_ReferenceArticleTypeUpdate(SqlTransaction sp, Innovation.Model.ReferenceArticleType _ReferenceArticleType)
    {
        string sp0 = "CreateUpdateDelete_ReferenceArticleType";                                               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction", SqlDbType.Int),
new SqlParameter("@RATId", SqlDbType.Int),
new SqlParameter("@RATName", SqlDbType.VarChar) };
spParms[0].Value = 1;
spParms[1].Value = _ReferenceArticleType.RATId;
spParms[2].Value = _ReferenceArticleType.RATName;

        return SqlHelper.ExecuteNonQuery(sp, CommandType.StoredProcedure, sp0, spParms);
    }

    public  int Create_ReferenceArticleTypeDelete(int RATId)
    {
        string sp = "CreateUpdateDelete_ReferenceArticleType";
        
               
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction",SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int) };
spParms[0].Value = 2;
spParms[1].Value = RATId;

        return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
    }
    public  int Create_ReferenceArticleTypeDelete(SqlTransaction sp, int RATId)
    {
        string sp0 = "CreateUpdateDelete_ReferenceArticleType";                                                                              
 
        SqlParameter[] spParms = new SqlParameter[] {   new SqlParameter("@DataAction", SqlDbType.Int),
            new SqlParameter("@RATId", SqlDbType.Int) };
spParms[0].Value = 2;
spParms[1].Value = RATId;

        return SqlHelper.ExecuteNonQuery(sp, CommandType.StoredProcedure, sp0, spParms);
    }

	
	
	
#endregion

#region Entity Methods
    /// <summary>
    /// Maps one row to the model and returns null for a null row. A DBNull RATId throws in
    /// Convert.ToInt32.
    /// </summary>
    public Innovation.Model.ReferenceArticleType Populate_ReferenceArticleType_FromDr(DataRow row)
	{
        Innovation.Model.ReferenceArticleType y2 = new Innovation.Model.ReferenceArticleType();
	    if (row != null)
	    {
	        y2.RATId = Convert.ToInt32(row["RATId"]);
	        y2.RATName = row["RATName"].ToString();
	    }
	    else
	    {
	        return null;
	    }
	    return y2;
	}

    /// <summary>
    /// Returns the first matching row, or null when there is no table or no row.
    /// </summary>
    public Innovation.Model.ReferenceArticleType Get_ReferenceArticleType(int rATId)
	{
	    SqlParameter[] ysa;
        ysa = new SqlParameter[]{new SqlParameter("@RATId", SqlDbType.Int)};
        ysa[0].Value = rATId;
        string sql = "select * from ReferenceArticleType where RATId=@RATId";
        DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql, ysa);
	    if (ds.Tables.Count >= 1)
	    {
	        if (ds.Tables[0].Rows.Count < 1)
	        {
	            return null;
	        }
	        else
	        {
                return Populate_ReferenceArticleType_FromDr(ds.Tables[0].Rows[0]);
	        }
	    }
	    else
	    {
	        ds.Dispose();
	        return null;
	    }
	}

    public DataSet Get_ReferenceArticleTypeAll()
	{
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
        return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, sql);
	}
    /// <summary>
    /// Page of up to nCount rows after nStart skipped IDs. For example, nStart 0 and nCount 25
    /// gives the 25 rows with the lowest IDs.
    /// </summary>
    public DataSet Get_ReferenceArticleTypesByStart(int nStart, int nCount)
	{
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
		string sp = "SelectPKByFK_ReferenceArticle_R_ReferenceArticleType"; 
		              
		SqlParameter[] spParms = new SqlParameter[]{new SqlParameter("@RATId", SqlDbType.Int)};
  		spParms[0].Value = rATId;
		DataSet dr = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, sp, spParms);
		
        if (dr.Tables.Count >= 1)
        {
            if (dr.Tables[0].Rows.Count < 1)
            {
                return null;
            }
            else
            {
                IList<ReferenceArticle> Iy = new List<ReferenceArticle>();
                foreach (DataRow row in dr.Tables[0].Rows)
                {
                    ReferenceArticle Model = new ReferenceArticle();                                                  
                    // A DBNull in any integer column throws during conversion and fails the whole
                    // call. DBNull in the text columns becomes an empty string.
                    Model.ReferenceArticleId = Convert.ToInt32(row["ReferenceArticleId"]);  
                    Model.ArticleId = Convert.ToInt32(row["ArticleId"]);  
                    Model.RATId = Convert.ToInt32(row["RATId"]);  
                    Model.RAName = row["RAName"].ToString();    
                    Model.RAUrl = row["RAUrl"].ToString();    
                    Model.RAAuthor = row["RAAuthor"].ToString();    
                    Model.RAOther = row["RAOther"].ToString();    
                                                                                                                                                
                    Iy.Add(Model);
                }
                return Iy;
            }
        }
        else
        {
            dr.Dispose();
			return null;
        }
	}
	
	
	
	
#endregion

	
}
}
