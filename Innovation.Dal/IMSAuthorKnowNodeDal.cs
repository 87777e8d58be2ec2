/*
 * Maps rows of the IMS_AuthorKnowNode table to IMSAuthorKnowNode objects and sends entity values
 * back, all through SqlHelper and the shared Conn.SqlConn or a caller's SqlTransaction. Insert,
 * update and delete all call one stored procedure and differ only in the @DataAction value. Each
 * write has a plain overload and one that runs inside a transaction. Single-row reads use
 * parameterized SQL text and turn the first row into an entity through
 * Populate_IMSAuthorKnowNode_FromDr, while the bulk and range reads hand back raw DataSets. The
 * last method follows IMS_AuthorID to fetch the linked Author through a second procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Data.Common;
using Innovation.Common;
using Innovation.Model;
using Innovation.IDal;
namespace Innovation.Dal
{
	/// <summary>
	/// Holds no fields: every call builds its own SqlParameter array, so nothing carries over from
	/// one call to the next.
	/// </summary>
	public class IMSAuthorKnowNodeDal:Innovation.IDal.IIMSAuthorKnowNodeDal
	{
		#region IIMSAuthorKnowNodeDal 成员
		#region IIMSAuthorKnowNodeDalBase 成员
		/// <summary>
		///添加IMSAuthorKnowNode中的基本方法
		/// </summary>
		

		 public int Create_IMSAuthorKnowNodeInsert(IMSAuthorKnowNode _IMSAuthorKnowNode)
		{
		 // One procedure serves insert, update and delete, and the @DataAction value taken from
		 // EnumDataAction picks the branch, so the three write paths send the same parameter
		 // names.
		 string strSql="CreateUpdateDelete_IMS_AuthorKnowNode";
		 // Values are assigned by array index below, so this order and the indexes 0 to 6 must
		 // change together if a parameter is added or removed. The VarChar parameters have no
		 // Size, so ADO.NET infers each size from the string assigned to it.
		 SqlParameter[] parameter=new SqlParameter[]{
													new SqlParameter("@DataAction",SqlDbType.Int)
                          							,new SqlParameter ("@IMS_AuthorKnowNodeID",SqlDbType.Int)
                          							,new SqlParameter ("@IMS_AuthorID",SqlDbType.Int)
                          							,new SqlParameter ("@IMS_KnowTreeName",SqlDbType.VarChar)
                          							,new SqlParameter ("@IMS_KnowNodeSerial",SqlDbType.VarChar)
                          							,new SqlParameter ("@IMS_KnowNodeName",SqlDbType.VarChar)
                          							,new SqlParameter ("@IMS_KnowNodeWeight",SqlDbType.Float)
												};
		 //参数赋值
					parameter[0].Value =(int)EnumDataAction.Insert;
                          			parameter[1].Value =_IMSAuthorKnowNode.IMSAuthorKnowNodeID;
                          			parameter[2].Value =_IMSAuthorKnowNode.IMSAuthorID;
                          			parameter[3].Value =_IMSAuthorKnowNode.IMSKnowTreeName;
                          			parameter[4].Value =_IMSAuthorKnowNode.IMSKnowNodeSerial;
                          			parameter[5].Value =_IMSAuthorKnowNode.IMSKnowNodeName;
                          			parameter[6].Value =_IMSAuthorKnowNode.IMSKnowNodeWeight;
                          			// ExecuteScalar yields the first column of the first row the
                          			// procedure returns, and the (int) cast unboxes it. The
                          			// procedure must therefore return an int there: null, DBNull
                          			// or another type such as decimal makes the cast throw.
                          			return (int)SqlHelper.ExecuteScalar(Conn.SqlConn,CommandType.StoredProcedure,strSql,parameter);

		}
		
		 /// <summary>
		 /// Does the same insert on the caller's SqlTransaction, so the row commits or rolls back
		 /// with the caller's other work. The caller owns the transaction and its connection.
		 /// </summary>
		 public int Create_IMSAuthorKnowNodeInsert(SqlTransaction transaction,IMSAuthorKnowNode _IMSAuthorKnowNode)
		 {
			 string strSql="CreateUpdateDelete_IMS_AuthorKnowNode";
			 SqlParameter[] parameter=new SqlParameter[]{
													 new SqlParameter("@DataAction",SqlDbType.Int)
                          							 ,new SqlParameter ("@IMS_AuthorKnowNodeID",SqlDbType.Int)
                          							 ,new SqlParameter ("@IMS_AuthorID",SqlDbType.Int)
                          							 ,new SqlParameter ("@IMS_KnowTreeName",SqlDbType.VarChar)
                          							 ,new SqlParameter ("@IMS_KnowNodeSerial",SqlDbType.VarChar)
                          							 ,new SqlParameter ("@IMS_KnowNodeName",SqlDbType.VarChar)
                          							 ,new SqlParameter ("@IMS_KnowNodeWeight",SqlDbType.Float)
												};
		 //参数赋值
					parameter[0].Value =(int)EnumDataAction.Insert;
                          			parameter[1].Value =_IMSAuthorKnowNode.IMSAuthorKnowNodeID;
                          			parameter[2].Value =_IMSAuthorKnowNode.IMSAuthorID;
                          			parameter[3].Value =_IMSAuthorKnowNode.IMSKnowTreeName;
                          			parameter[4].Value =_IMSAuthorKnowNode.IMSKnowNodeSerial;
                          			parameter[5].Value =_IMSAuthorKnowNode.IMSKnowNodeName;
                          			parameter[6].Value =_IMSAuthorKnowNode.IMSKnowNodeWeight;
                          			// The same scalar rule holds here: the first value the
                          			// procedure returns must be an int.
                          			return (int)SqlHelper.ExecuteScalar(transaction,CommandType.StoredProcedure,strSql,parameter);

		 }
		
		/// <summary>
		///更新IMSAuthorKnowNode中的基本方法
		/// <summary>

		public int Create_IMSAuthorKnowNodeUpdate(IMSAuthorKnowNode _IMSAuthorKnowNode)
		{
		   string strSql="CreateUpdateDelete_IMS_AuthorKnowNode";
		   // Sends the same seven parameters in the same order as the insert; only the @DataAction
		   // value differs.
		   SqlParameter[] parameter=new SqlParameter[]{
				         							 new SqlParameter("@DataAction",SqlDbType.Int)
                      								,new SqlParameter ("@IMS_AuthorKnowNodeID",SqlDbType.Int)
                      								,new SqlParameter ("@IMS_AuthorID",SqlDbType.Int)
                      								,new SqlParameter ("@IMS_KnowTreeName",SqlDbType.VarChar)
                      								,new SqlParameter ("@IMS_KnowNodeSerial",SqlDbType.VarChar)
                      								,new SqlParameter ("@IMS_KnowNodeName",SqlDbType.VarChar)
                      								,new SqlParameter ("@IMS_KnowNodeWeight",SqlDbType.Float)
						 					  };
		 //参数赋值
		 parameter[0].Value =(int)EnumDataAction.Update;
                      	 // IMSAuthorKnowNodeID is the key sent with the update, and every other
                      	 // field is sent exactly as it stands on the entity.
                      	 parameter[1].Value =_IMSAuthorKnowNode.IMSAuthorKnowNodeID;
                      	 parameter[2].Value =_IMSAuthorKnowNode.IMSAuthorID;
                      	 parameter[3].Value =_IMSAuthorKnowNode.IMSKnowTreeName;
                      	 parameter[4].Value =_IMSAuthorKnowNode.IMSKnowNodeSerial;
                      	 parameter[5].Value =_IMSAuthorKnowNode.IMSKnowNodeName;
                      	 parameter[6].Value =_IMSAuthorKnowNode.IMSKnowNodeWeight;

		 // Returns the ExecuteNonQuery count rather than a scalar, so the caller gets an
		 // affected-row count instead of a new key.
		 return SqlHelper.ExecuteNonQuery(Conn.SqlConn,CommandType.StoredProcedure,strSql,parameter);
		}
		
		 /// <summary>
		 /// Runs the update on the caller's transaction; the count it returns comes from that same
		 /// execution.
		 /// </summary>
		 public int Create_IMSAuthorKnowNodeUpdate(SqlTransaction transaction, IMSAuthorKnowNode _IMSAuthorKnowNode)
		{
		  string strSql="CreateUpdateDelete_IMS_AuthorKnowNode";
		  SqlParameter[] parameter=new SqlParameter[]{
				         				  new SqlParameter("@DataAction",SqlDbType.Int)
                      					 ,new SqlParameter ("@IMS_AuthorKnowNodeID",SqlDbType.Int)
                      					 ,new SqlParameter ("@IMS_AuthorID",SqlDbType.Int)
                      					 ,new SqlParameter ("@IMS_KnowTreeName",SqlDbType.VarChar)
                      					 ,new SqlParameter ("@IMS_KnowNodeSerial",SqlDbType.VarChar)
                      					 ,new SqlParameter ("@IMS_KnowNodeName",SqlDbType.VarChar)
                      					 ,new SqlParameter ("@IMS_KnowNodeWeight",SqlDbType.Float)
						 		 };
		 //参数赋值
		 parameter[0].Value =(int)EnumDataAction.Update;
                      	 parameter[1].Value =_IMSAuthorKnowNode.IMSAuthorKnowNodeID;
                      	 parameter[2].Value =_IMSAuthorKnowNode.IMSAuthorID;
                      	 parameter[3].Value =_IMSAuthorKnowNode.IMSKnowTreeName;
                      	 parameter[4].Value =_IMSAuthorKnowNode.IMSKnowNodeSerial;
                      	 parameter[5].Value =_IMSAuthorKnowNode.IMSKnowNodeName;
                      	 parameter[6].Value =_IMSAuthorKnowNode.IMSKnowNodeWeight;

		 return SqlHelper.ExecuteNonQuery(transaction,CommandType.StoredProcedure,strSql,parameter);
		 }
		
		/// <summary>
		///删除IMSAuthorKnowNode中的基本方法
		///
		/// <summary>

		public int Create_IMSAuthorKnowNodeDelete( int IMS_AuthorKnowNodeID)
		{
		 string strSql="CreateUpdateDelete_IMS_AuthorKnowNode";
		 // Delete sends only the action and the key. None of the entity's other columns are
		 // supplied on this path.
		 SqlParameter[] parameter=new SqlParameter[]{
		                                             new SqlParameter("@DataAction",SqlDbType.Int)
                    							  	 ,new SqlParameter("@IMS_AuthorKnowNodeID",SqlDbType.Int)
		};
		 parameter[0].Value=(int)EnumDataAction.Delete;
		 parameter[1].Value=IMS_AuthorKnowNodeID;
		 // Returns the ExecuteNonQuery count. An ID that matches no row does not raise an error in
		 // this method.
		 return SqlHelper.ExecuteNonQuery(Conn.SqlConn,CommandType.StoredProcedure,strSql,parameter);

		}
		
		 /// <summary>
		 /// Runs the delete on the caller's transaction, so the removal commits or rolls back with
		 /// the rest of that unit of work.
		 /// </summary>
		 public int Create_IMSAuthorKnowNodeDelete(SqlTransaction transaction, int IMS_AuthorKnowNodeID)
		{
		 string strSql="CreateUpdateDelete_IMS_AuthorKnowNode";
		 SqlParameter[] parameter=new SqlParameter[]{
		                                             new SqlParameter("@DataAction",SqlDbType.Int)
                        							 ,new SqlParameter("@IMS_AuthorKnowNodeID",SqlDbType.Int)
		};
		 parameter[0].Value =(int)EnumDataAction.Delete;
		 parameter[1].Value =IMS_AuthorKnowNodeID;

		 return SqlHelper.ExecuteNonQuery(transaction,CommandType.StoredProcedure,strSql,parameter);
        
		}
		#endregion
		/// <summary>
		///把实体表IMSAuthorKnowNode的Datarow初始化
		/// </summary>

		public IMSAuthorKnowNode Populate_IMSAuthorKnowNode_FromDr(System.Data.DataRow row)
		{
		  IMSAuthorKnowNode _IMSAuthorKnowNode=new IMSAuthorKnowNode();

		  // A null row yields null rather than an empty entity.
		  if(row!=null)
		   {
		    _IMSAuthorKnowNode.IMSAuthorKnowNodeID=Convert.ToInt32(row["IMS_AuthorKnowNodeID"]);
         	    _IMSAuthorKnowNode.IMSAuthorID=Convert.ToInt32(row["IMS_AuthorID"]);
         	    _IMSAuthorKnowNode.IMSKnowTreeName=row["IMS_KnowTreeName"].ToString();
         	    _IMSAuthorKnowNode.IMSKnowNodeSerial=row["IMS_KnowNodeSerial"].ToString();
         	    _IMSAuthorKnowNode.IMSKnowNodeName=row["IMS_KnowNodeName"].ToString();
         	    _IMSAuthorKnowNode.IMSKnowNodeWeight=Convert.ToDouble(row["IMS_KnowNodeWeight"]);
         	    	
		   }
		   else
		     	return null;
		   return _IMSAuthorKnowNode;

		}
		#region 附加的方法
		/// <summary>
		///根据IMS_AuthorKnowNodeid从IMSAuthorKnowNode获取一行的方法
		///<summary>

		public IMSAuthorKnowNode Get_IMSAuthorKnowNode(int iMS_AuthorKnowNodeID)
		{
			// The ID travels as a parameter, not as joined text. Because the query uses select *,
			// the table must contain every column that Populate_IMSAuthorKnowNode_FromDr reads.
			string strSql="select * from IMS_AuthorKnowNode where IMS_AuthorKnowNodeID=@IMS_AuthorKnowNodeID";
			SqlParameter[] parameter=new SqlParameter[]{ new SqlParameter("@IMS_AuthorKnowNodeID",SqlDbType.Int)};
			parameter[0].Value=iMS_AuthorKnowNodeID;
		        DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql,parameter);
			// A DataSet with no tables gives null, and the DataSet is disposed only on this path.
			if(ds.Tables.Count<1)
			  { ds.Dispose();return null;}
		        // When several rows match, only the first is mapped; zero rows fall through to
		        // null.
		        if(ds.Tables[0].Rows.Count >= 1)
		          return Populate_IMSAuthorKnowNode_FromDr(ds.Tables[0].Rows[0]);

		        return null;

		}
		/// <summary>
		///获得表IMSAuthorKnowNode所有行DataSet的方法
		///<summary>

		public DataSet Get_IMSAuthorKnowNodeAll()
		{
		   // Returns every row, unfiltered and without ORDER BY, as a DataSet rather than as
		   // entities.
		   string strSql="select * from IMS_AuthorKnowNode";
		   return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql);
		}
		
		/// <summary>
		///获得表IMSAuthorKnowNode固定行数DataSet的方法
		///<summary>

		public DataSet Get_IMSAuthorKnowNodesByStart(int nStart)
		{
			// Skips the first nStart rows by ID and returns all the rest. The inner TOP takes
			// IDs in order. nStart is joined into the SQL text, so it is not sent as a parameter.
			string strSql="Select *  from IMS_AuthorKnowNode as temp where temp.IMS_AuthorKnowNodeID not in (select top "+nStart+" IMS_AuthorKnowNodeID from IMS_AuthorKnowNode order by IMS_AuthorKnowNodeID)";
			// With nStart of 0, the inner TOP 0 yields no IDs, so every row comes back. A negative
			// nStart is rejected by SQL Server because TOP cannot be negative. The outer query has
			// no ORDER BY, so the server decides the order of the returned rows.
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql);

		}
		/// <summary>
		///获得表IMSAuthorKnowNode从start开始count行DataSet的方法
		///<summary>
		public DataSet Get_IMSAuthorKnowNodesByStart(int nStart,int nCount)
		{
			// Returns up to nCount rows after skipping nStart. Example: nStart=20, nCount=10 gives
			// at most 10 rows whose IDs are not among the first 20 picked by the inner TOP, in ID order.
			string strSql="Select top "+nCount+" *  from IMS_AuthorKnowNode as temp where temp.IMS_AuthorKnowNodeID not in (select top "+nStart+" IMS_AuthorKnowNodeID from IMS_AuthorKnowNode order by IMS_AuthorKnowNodeID) order by IMS_AuthorKnowNodeID";
			// With nStart=0 and nCount=5, the result holds the five lowest IDs, and nCount=0 gives
			// an empty table. For pages of 10 rows, page 3 uses nStart=20 and nCount=10.
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSql);
		}
		#endregion
		#endregion
		#region IIMSAuthorKnowNodeDal 成员
		
	/// <summary>
	/// Fetches the Author linked to a node through IMS_AuthorID using a stored procedure and maps
	/// its columns directly in this method.
	/// </summary>
	public  Author SelectFKByFK_IMS_AuthorKnowNode_AuthorFROMAuthor( int iMSAuthorID)
        {
        string strSql="SelectFKByFK_IMS_AuthorKnowNode_Author";
        SqlParameter[] parameter=new SqlParameter[]{   new SqlParameter("@IMS_AuthorID",SqlDbType.Int)};

        parameter[0].Value=iMSAuthorID;
        DataSet dt=SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure,strSql,parameter);
        if(dt.Tables.Count<1)
        {dt.Dispose();return null;}
        // An Author is built only when exactly one row comes back; zero rows or more than one both
        // lead to null.
        if(dt.Tables[0].Rows.Count==1)
        {
            Author _Author =new Author();
            if(dt.Tables[0].Rows[0]!=null)
            {_Author.AuthorId=Convert.ToInt32(dt.Tables[0].Rows[0]["AuthorId"]);
            	_Author.AuthorName=dt.Tables[0].Rows[0]["AuthorName"].ToString();
            	_Author.Alias=dt.Tables[0].Rows[0]["Alias"].ToString();
            	_Author.AuthorWorkPlace=dt.Tables[0].Rows[0]["AuthorWorkPlace"].ToString();
            	_Author.IMSAuthorPost=dt.Tables[0].Rows[0]["IMS_AuthorPost"].ToString();
            	_Author.IMSAuthorPosition=dt.Tables[0].Rows[0]["IMS_AuthorPosition"].ToString();
            	_Author.IMSAuthorAdress=dt.Tables[0].Rows[0]["IMS_AuthorAdress"].ToString();
            	_Author.IMSAuthorTel=dt.Tables[0].Rows[0]["IMS_AuthorTel"].ToString();
            	_Author.IMSAuthorFac=dt.Tables[0].Rows[0]["IMS_AuthorFac"].ToString();
            	_Author.IMSAuthorEmail=dt.Tables[0].Rows[0]["IMS_AuthorEmail"].ToString();
            	_Author.IMSAuthorPhoto=dt.Tables[0].Rows[0]["IMS_AuthorPhoto"].ToString();
            	_Author.IMSAuthorBlog=dt.Tables[0].Rows[0]["IMS_AuthorBlog"].ToString();
            	_Author.IMSAuthorResearchField=dt.Tables[0].Rows[0]["IMS_AuthorResearchField"].ToString();
            	_Author.IMSAuthorResume=dt.Tables[0].Rows[0]["IMS_AuthorResume"].ToString();
            	
            }else return null;
            return _Author;
        }
        // Reached when the first table holds any number of rows other than one.
        return null;
    }
		#endregion
	}
}
