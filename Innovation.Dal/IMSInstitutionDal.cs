/*
 * Maps the IMS_Institution table and several tables that reference it to model objects on SQL
 * Server. Inserts, updates and deletes all call one stored procedure,
 * CreateUpdateDelete_IMS_Institution, and the @DataAction value, taken from EnumDataAction, tells
 * it which action to run. Each write comes as a pair: one overload runs on Conn.SqlConn and the
 * other on a SqlTransaction the caller supplies. Reads use inline SQL for one row, for all rows
 * and for pages ordered by ID, and the single-row read hands its row to
 * Populate_IMSInstitution_FromDr. The FK methods call a stored procedure for each relation and
 * build typed lists, returning null instead of an empty list when no row matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using Innovation.Common;
using Innovation.IDal;
using Innovation.Model;



namespace Innovation.Dal
{
	/// <summary>
	/// Data access class behind IIMSInstitutionDal. It keeps no state of its own. Every call builds
	/// its own parameter array and borrows its connection from Conn.SqlConn or from the caller's
	/// transaction.
	/// </summary>
	public class IMSInstitutionDal:IIMSInstitutionDal
	{
		public IMSInstitutionDal() {}
		
		/// <summary>
		/// Sends the seven institution values with DataAction set to Insert. The first column of
		/// the first row that the procedure returns is unboxed to int. A null or non-int scalar
		/// would throw here instead of being returned.
		/// </summary>
		public int Create_IMSInstitutionInsert(IMSInstitution _IMSInstitution)
        {
            string storedProceName = "CreateUpdateDelete_IMS_Institution"; 
            // The order of this array matters, because the index assignments below rely on it:
            // slot 0 is the action and slots 1 to 6 follow the model's properties. Adding a
            // parameter means shifting every index that follows it.
            SqlParameter[] parameterValues = new SqlParameter[] 
            { 
		            	new SqlParameter("@DataAction",SqlDbType.Int), 
		            	new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
		            	new SqlParameter("@IMS_InstitutionName",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionType",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionAdr",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionPost",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionTel",SqlDbType.VarChar), 
		            }; 
		            parameterValues[0].Value = (int)EnumDataAction.Insert; 
		            // The ID is sent on insert as well, because the parameter list is the same for
		            // every action. Only the DataAction value in slot 0 tells the procedure to
		            // insert.
		            parameterValues[1].Value = _IMSInstitution.IMSInstitutionID; 
		            parameterValues[2].Value = _IMSInstitution.IMSInstitutionName; 
		            parameterValues[3].Value = _IMSInstitution.IMSInstitutionType; 
		            parameterValues[4].Value = _IMSInstitution.IMSInstitutionAdr; 
		            parameterValues[5].Value = _IMSInstitution.IMSInstitutionPost; 
		            parameterValues[6].Value = _IMSInstitution.IMSInstitutionTel; 
		            return (int)(SqlHelper.ExecuteScalar(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues));  
            
        }

        /// <summary>
        /// Same parameters and scalar result as the overload above, but the command runs on the
        /// caller's transaction. Nothing here commits or rolls back, so ending the transaction is
        /// up to the caller.
        /// </summary>
        public int Create_IMSInstitutionInsert(SqlTransaction transaction, IMSInstitution _IMSInstitution) 
        {
            string storedProceName = "CreateUpdateDelete_IMS_Institution"; 
            SqlParameter[] parameterValues = new SqlParameter[] 
            { 
		            	new SqlParameter("@DataAction",SqlDbType.Int), 
		            	new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
		            	new SqlParameter("@IMS_InstitutionName",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionType",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionAdr",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionPost",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionTel",SqlDbType.VarChar), 
		            }; 
		            parameterValues[0].Value = (int)EnumDataAction.Insert; 
		            parameterValues[1].Value = _IMSInstitution.IMSInstitutionID; 
		            parameterValues[2].Value = _IMSInstitution.IMSInstitutionName; 
		            parameterValues[3].Value = _IMSInstitution.IMSInstitutionType; 
		            parameterValues[4].Value = _IMSInstitution.IMSInstitutionAdr; 
		            parameterValues[5].Value = _IMSInstitution.IMSInstitutionPost; 
		            parameterValues[6].Value = _IMSInstitution.IMSInstitutionTel; 
				    return (int)(SqlHelper.ExecuteScalar(transaction, CommandType.StoredProcedure, storedProceName, parameterValues));  
            
        }

		/// <summary>
		/// Sends the same seven values as the insert, with DataAction set to Update. It returns the
		/// count that ExecuteNonQuery reports, not a scalar.
		/// </summary>
		public int Create_IMSInstitutionUpdate(IMSInstitution _IMSInstitution)
        {
            string storedProceName = "CreateUpdateDelete_IMS_Institution"; 
            
            SqlParameter[] parameterValues = new SqlParameter[] 
            { 
		            	new SqlParameter("@DataAction",SqlDbType.Int),   
		            	new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
		            	new SqlParameter("@IMS_InstitutionName",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionType",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionAdr",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionPost",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionTel",SqlDbType.VarChar), 
		            }; 
		            parameterValues[0].Value = (int)EnumDataAction.Update; 
		            parameterValues[1].Value = _IMSInstitution.IMSInstitutionID; 
		            parameterValues[2].Value = _IMSInstitution.IMSInstitutionName; 
		            parameterValues[3].Value = _IMSInstitution.IMSInstitutionType; 
		            parameterValues[4].Value = _IMSInstitution.IMSInstitutionAdr; 
		            parameterValues[5].Value = _IMSInstitution.IMSInstitutionPost; 
		            parameterValues[6].Value = _IMSInstitution.IMSInstitutionTel; 
		            // ExecuteNonQuery reports rows affected, so 0 usually means no row had this
		            // ID. The exact number depends on what the procedure itself reports.
		            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues); 
            
        }

        /// <summary>
        /// Transaction form of the update. The SqlTransaction replaces Conn.SqlConn, so this update
        /// commits or rolls back together with the caller's other work.
        /// </summary>
        public int Create_IMSInstitutionUpdate(SqlTransaction transaction, IMSInstitution _IMSInstitution)
        {
            string storedProceName = "CreateUpdateDelete_IMS_Institution"; 
            
            SqlParameter[] parameterValues = new SqlParameter[] 
            { 
		            	new SqlParameter("@DataAction",SqlDbType.Int),   
		            	new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
		            	new SqlParameter("@IMS_InstitutionName",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionType",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionAdr",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionPost",SqlDbType.VarChar), 
		            	new SqlParameter("@IMS_InstitutionTel",SqlDbType.VarChar), 
		            }; 
		            parameterValues[0].Value = (int)EnumDataAction.Update; 
		            parameterValues[1].Value = _IMSInstitution.IMSInstitutionID; 
		            parameterValues[2].Value = _IMSInstitution.IMSInstitutionName; 
		            parameterValues[3].Value = _IMSInstitution.IMSInstitutionType; 
		            parameterValues[4].Value = _IMSInstitution.IMSInstitutionAdr; 
		            parameterValues[5].Value = _IMSInstitution.IMSInstitutionPost; 
		            parameterValues[6].Value = _IMSInstitution.IMSInstitutionTel; 
		            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, storedProceName, parameterValues); 
            
        }
        
        public int Create_IMSInstitutionDelete(int IMS_InstitutionID)
        {
            string storedProceName = "CreateUpdateDelete_IMS_Institution"; 
            
            SqlParameter[] parameterValues = new SqlParameter[] 
            { 
		            	new SqlParameter("@DataAction",SqlDbType.Int),   
		            	new SqlParameter("@IMS_InstitutionID",SqlDbType.Int),  
		            }; 
		            parameterValues[0].Value = (int)EnumDataAction.Delete; 
		            parameterValues[1].Value = IMS_InstitutionID; 
		            return SqlHelper.ExecuteNonQuery(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues); 
                   
        }

        /// <summary>
        /// Transaction form of the delete. It is useful when child rows that reference the
        /// institution are removed in the same unit of work.
        /// </summary>
        public int Create_IMSInstitutionDelete(SqlTransaction transaction, int IMS_InstitutionID)
        {
            string storedProceName = "CreateUpdateDelete_IMS_Institution"; 
            
            SqlParameter[] parameterValues = new SqlParameter[] 
            { 
		            	new SqlParameter("@DataAction",SqlDbType.Int),   
		            	new SqlParameter("@IMS_InstitutionID",SqlDbType.Int),  
		            }; 
		            parameterValues[0].Value = (int)EnumDataAction.Delete; 
		            parameterValues[1].Value = IMS_InstitutionID; 
		            return SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, storedProceName, parameterValues); 
                   
        }





        /// <summary>
        /// 实现重用
        /// </summary>
         public IMSInstitution Populate_IMSInstitution_FromDr(DataRow row)
        {
	           // Copies one row into a new IMSInstitution, or returns null when the row is null.
	           // Column names must match exactly or the indexer throws. A DBNull in
	           // IMS_InstitutionID makes Convert.ToInt32 throw, while DBNull in any text column
	           // becomes an empty string through ToString().
	           IMSInstitution _IMSInstitution =new IMSInstitution();
		            if (row != null) 
		            { 
		              			_IMSInstitution.IMSInstitutionID=Convert.ToInt32(row["IMS_InstitutionID"]);
		              			_IMSInstitution.IMSInstitutionName=row["IMS_InstitutionName"].ToString();
		              			_IMSInstitution.IMSInstitutionType=row["IMS_InstitutionType"].ToString();
		              			_IMSInstitution.IMSInstitutionAdr=row["IMS_InstitutionAdr"].ToString();
		              			_IMSInstitution.IMSInstitutionPost=row["IMS_InstitutionPost"].ToString();
		              			_IMSInstitution.IMSInstitutionTel=row["IMS_InstitutionTel"].ToString();
		             	}
		            else
		            { 
		            return null; 
		            }
		          return _IMSInstitution ;
            
        }

        

		/// <summary>
		/// Looks up one institution by ID with a parameterized query. It returns null when the
		/// DataSet has no table or the table has no rows. Otherwise it maps only the first row,
		/// which is enough here since the ID is the key being filtered on.
		/// </summary>
		public IMSInstitution Get_IMSInstitution(int iMS_InstitutionID)
        {
		            SqlParameter[] parameterValues = new SqlParameter[] 
		            { 
		            	new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
		            }; 
		            parameterValues[0].Value = iMS_InstitutionID; 
		            string strSQL = "select * from IMS_Institution where IMS_InstitutionID=@IMS_InstitutionID";  
		            DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,strSQL, parameterValues); 
		            // A DataSet with no tables is disposed before the null return. The other
		            // branches return without disposing it.
		            if (ds.Tables.Count < 1) 
		            { 
		            ds.Dispose(); 
		            return null; 
		            } 
		            else if (ds.Tables[0].Rows.Count >= 1)  
		            { 
		            	return Populate_IMSInstitution_FromDr(ds.Tables[0].Rows[0]); 
		            }  
		            else 
		            { 
		            	return null; 
		            } 
            
        }


        /// <summary>
        /// Returns every column of every row as a raw DataSet, with no ORDER BY, so callers should
        /// not rely on row order.
        /// </summary>
        public DataSet Get_IMSInstitutionAll()
        {
		           string strSQL = "select * from IMS_Institution"; 
		           return SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSQL);  
            
        }

        /// <summary>
        /// Skips the first nStart rows by ascending ID and returns all the rest. For example, with
        /// IDs 3, 5, 8 and 9 and nStart = 2, the subquery picks 3 and 5, and the result holds 8 and
        /// 9. This outer query has no ORDER BY, so the order of the remaining rows is not fixed.
        /// </summary>
        public DataSet Get_IMSInstitutionsByStart(int nStart)
        {
            // nStart is an int, so concatenating it can only add digits and a sign to the text.
            // With nStart = 0, TOP 0 yields an empty subquery and every row comes back, while a
            // negative value makes SQL Server reject the TOP clause.
            string strSQL = "Select *  from IMS_Institution as temp where temp.IMS_InstitutionID not in (select top " + nStart + " IMS_InstitutionID from IMS_Institution order by IMS_InstitutionID)"; 
		    return  SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSQL);	
            
        }

        /// <summary>
        /// Returns one page: nCount rows starting after the first nStart IDs, both steps in
        /// ascending ID order. With IDs 3, 5, 8 and 9, nStart = 2 and nCount = 1 return only ID 8.
        /// With nStart = 4 or more, the page is empty.
        /// </summary>
        public DataSet Get_IMSInstitutionsByStart(int nStart, int nCount)
        {
            // Both TOP clauses depend on the same ID ordering, so the pages stay consistent even
            // when IDs have gaps. nCount = 0 always gives an empty table.
            string strSQL = "Select top " + nCount + " *  from IMS_Institution as temp where temp.IMS_InstitutionID not in (select top " + nStart + " IMS_InstitutionID from IMS_Institution order by IMS_InstitutionID) order by IMS_InstitutionID"; 
		    return  SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.Text, strSQL);	
            
        }

		/// <summary>
		/// Loads the IMS_AuthorInstitution records linked to one institution through the procedure
		/// named below. It returns null, not an empty list, when no rows are found or no table
		/// comes back, so callers must check for null before iterating.
		/// </summary>
		public IList<IMSAuthorInstitution> SelectFKByFK_IMS_AuthorInstitution_IMS_InstitutionFROMIMS_AuthorInstitution(int  iMSInstitutionID)
		{
			string storedProceName = "SelectPKByFK_IMS_AuthorInstitution_IMS_Institution"; 
               
			SqlParameter[] parameterValues = new SqlParameter[]
			{
				new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
			};
			parameterValues[0].Value = iMSInstitutionID;
			// The ID travels as a typed parameter. The procedure decides which rows match, and
			// this method only maps what the procedure returns.
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues); 
			if (ds.Tables.Count < 1) 
			{ 
				ds.Dispose(); 
				return null; 
			}  
			else if (ds.Tables[0].Rows.Count >= 1)  
			{
			    IList<IMSAuthorInstitution> iMSAuthorInstitutionList = new List<IMSAuthorInstitution>(); 
			    foreach (DataRow row in ds.Tables[0].Rows) 
			    { 
					IMSAuthorInstitution iMSAuthorInstitution = new IMSAuthorInstitution(); 
					// All four columns go through Convert.ToInt32, so a DBNull in any of them,
					// such as a missing department ID, throws InvalidCastException and the whole
					// list is lost.
					iMSAuthorInstitution.IMSAuthorInstitutionID = Convert.ToInt32(row["IMS_AuthorInstitutionID"]);
					iMSAuthorInstitution.IMSAuthorID = Convert.ToInt32(row["IMS_AuthorID"]);
					iMSAuthorInstitution.IMSInstitutionID = Convert.ToInt32(row["IMS_InstitutionID"]);
					iMSAuthorInstitution.IMSInstitutionDepartID = Convert.ToInt32(row["IMS_InstitutionDepartID"]);
					iMSAuthorInstitutionList.Add(iMSAuthorInstitution);
			    } 
			    return iMSAuthorInstitutionList; 
			} 
			else 
			{ 
				return null; 
			} 

		}

		/// <summary>
		/// Loads the departments of one institution. It follows the same pattern as the author
		/// list: null when there are no rows or no table, otherwise one IMSInstitutionDepart for
		/// each row, in the order the procedure returns them.
		/// </summary>
		public IList<IMSInstitutionDepart> SelectFKByFK_IMS_InstitutionDepart_IMS_InstitutionFROMIMS_InstitutionDepart(int  iMSInstitutionID)
		{
			string storedProceName = "SelectPKByFK_IMS_InstitutionDepart_IMS_Institution"; 
               
			SqlParameter[] parameterValues = new SqlParameter[]
			{
				new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
			};
			parameterValues[0].Value = iMSInstitutionID;
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues); 
			if (ds.Tables.Count < 1) 
			{ 
				ds.Dispose(); 
				return null; 
			}  
			else if (ds.Tables[0].Rows.Count >= 1)  
			{
			    IList<IMSInstitutionDepart> iMSInstitutionDepartList = new List<IMSInstitutionDepart>(); 
			    foreach (DataRow row in ds.Tables[0].Rows) 
			    { 
					IMSInstitutionDepart iMSInstitutionDepart = new IMSInstitutionDepart(); 
					iMSInstitutionDepart.IMSInstitutionDepartID = Convert.ToInt32(row["IMS_InstitutionDepartID"]);
					iMSInstitutionDepart.IMSInstitutionID = Convert.ToInt32(row["IMS_InstitutionID"]);
					// ToString() turns a DBNull name into an empty string instead of throwing,
					// unlike the two ID columns above.
					iMSInstitutionDepart.InstitutionDepartName = row["InstitutionDepartName"].ToString();
					iMSInstitutionDepartList.Add(iMSInstitutionDepart);
			    } 
			    return iMSInstitutionDepartList; 
			} 
			else 
			{ 
				return null; 
			} 

		}

		/// <summary>
		/// Loads the knowledge nodes tied to one institution. Each row carries a tree name, a
		/// serial, a node name and a numeric weight.
		/// </summary>
		public IList<IMSInstitutionKnowNode> SelectFKByFK_IMS_InstitutionKnowNode_IMS_InstitutionFROMIMS_InstitutionKnowNode(int  iMSInstitutionID)
		{
			string storedProceName = "SelectPKByFK_IMS_InstitutionKnowNode_IMS_Institution"; 
               
			SqlParameter[] parameterValues = new SqlParameter[]
			{
				new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
			};
			parameterValues[0].Value = iMSInstitutionID;
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues); 
			if (ds.Tables.Count < 1) 
			{ 
				ds.Dispose(); 
				return null; 
			}  
			else if (ds.Tables[0].Rows.Count >= 1)  
			{
			    IList<IMSInstitutionKnowNode> iMSInstitutionKnowNodeList = new List<IMSInstitutionKnowNode>(); 
			    foreach (DataRow row in ds.Tables[0].Rows) 
			    { 
					IMSInstitutionKnowNode iMSInstitutionKnowNode = new IMSInstitutionKnowNode(); 
					iMSInstitutionKnowNode.IMSInstitutionKnowNodeID = Convert.ToInt32(row["IMS_InstitutionKnowNodeID"]);
					// This row's column is read as IMS_InstitutionId, with a lower-case d, unlike
					// the IMS_InstitutionID used by the other tables in this class.
					iMSInstitutionKnowNode.IMSInstitutionId = Convert.ToInt32(row["IMS_InstitutionId"]);
					iMSInstitutionKnowNode.IMSKnowTreeName = row["IMS_KnowTreeName"].ToString();
					iMSInstitutionKnowNode.IMSKnowNodeSerial = row["IMS_KnowNodeSerial"].ToString();
					iMSInstitutionKnowNode.IMSKnowNodeName = row["IMS_KnowNodeName"].ToString();
					iMSInstitutionKnowNode.IMSKnowNodeWeight = Convert.ToDouble(row["IMS_KnowNodeWeight"]);
					iMSInstitutionKnowNodeList.Add(iMSInstitutionKnowNode);
			    } 
			    return iMSInstitutionKnowNodeList; 
			} 
			else 
			{ 
				return null; 
			} 

		}

		/// <summary>
		/// Returns institution links from the procedure whose name points at the One side of
		/// IMS_InstitutionsLinked. The mapping is identical to the Two-side method below, so a
		/// column change has to be made in both.
		/// </summary>
		public IList<IMSInstitutionsLinked> SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOneFROMIMS_InstitutionsLinked(int  iMSInstitutionID)
		{
			string storedProceName = "SelectPKByFK_IMS_InstitutionsLinked_IMS_InstitutionOne"; 
               
			SqlParameter[] parameterValues = new SqlParameter[]
			{
				new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
			};
			parameterValues[0].Value = iMSInstitutionID;
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues); 
			if (ds.Tables.Count < 1) 
			{ 
				ds.Dispose(); 
				return null; 
			}  
			else if (ds.Tables[0].Rows.Count >= 1)  
			{
			    IList<IMSInstitutionsLinked> iMSInstitutionsLinkedList = new List<IMSInstitutionsLinked>(); 
			    foreach (DataRow row in ds.Tables[0].Rows) 
			    { 
					IMSInstitutionsLinked iMSInstitutionsLinked = new IMSInstitutionsLinked(); 
					iMSInstitutionsLinked.IMSInstitutionsLinkedID = Convert.ToInt32(row["IMS_InstitutionsLinkedID"]);
					iMSInstitutionsLinked.IMSInstitutionOneID = Convert.ToInt32(row["IMS_InstitutionOneID"]);
					iMSInstitutionsLinked.IMSInstitutionTwoID = Convert.ToInt32(row["IMS_InstitutionTwoID"]);
					// The relation ID and the weight are both converted strictly, so a link row
					// with a null relation or a null weight throws. A null domain only becomes an
					// empty string.
					iMSInstitutionsLinked.IMSOrganizationRelationID = Convert.ToInt32(row["IMS_OrganizationRelationID"]);
					iMSInstitutionsLinked.IMSOrganizationsLinkedWeight = Convert.ToDouble(row["IMS_OrganizationsLinkedWeight"]);
					iMSInstitutionsLinked.IMSOrganizationsDomain = row["IMS_OrganizationsDomain"].ToString();
					iMSInstitutionsLinkedList.Add(iMSInstitutionsLinked);
			    } 
			    return iMSInstitutionsLinkedList; 
			} 
			else 
			{ 
				return null; 
			} 

		}

		/// <summary>
		/// Twin of the One-side method. It differs only in the procedure it calls, which is named
		/// for the Two side. To get every link touching an institution, a caller would call both
		/// methods and merge the results, since each one can return null on its own.
		/// </summary>
		public IList<IMSInstitutionsLinked> SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwoFROMIMS_InstitutionsLinked(int  iMSInstitutionID)
		{
			string storedProceName = "SelectPKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwo"; 
               
			SqlParameter[] parameterValues = new SqlParameter[]
			{
				new SqlParameter("@IMS_InstitutionID",SqlDbType.Int), 
			};
			parameterValues[0].Value = iMSInstitutionID;
			DataSet ds = SqlHelper.ExecuteDataset(Conn.SqlConn, CommandType.StoredProcedure, storedProceName, parameterValues); 
			if (ds.Tables.Count < 1) 
			{ 
				ds.Dispose(); 
				return null; 
			}  
			else if (ds.Tables[0].Rows.Count >= 1)  
			{
			    IList<IMSInstitutionsLinked> iMSInstitutionsLinkedList = new List<IMSInstitutionsLinked>(); 
			    foreach (DataRow row in ds.Tables[0].Rows) 
			    { 
					IMSInstitutionsLinked iMSInstitutionsLinked = new IMSInstitutionsLinked(); 
					iMSInstitutionsLinked.IMSInstitutionsLinkedID = Convert.ToInt32(row["IMS_InstitutionsLinkedID"]);
					iMSInstitutionsLinked.IMSInstitutionOneID = Convert.ToInt32(row["IMS_InstitutionOneID"]);
					iMSInstitutionsLinked.IMSInstitutionTwoID = Convert.ToInt32(row["IMS_InstitutionTwoID"]);
					iMSInstitutionsLinked.IMSOrganizationRelationID = Convert.ToInt32(row["IMS_OrganizationRelationID"]);
					iMSInstitutionsLinked.IMSOrganizationsLinkedWeight = Convert.ToDouble(row["IMS_OrganizationsLinkedWeight"]);
					iMSInstitutionsLinked.IMSOrganizationsDomain = row["IMS_OrganizationsDomain"].ToString();
					iMSInstitutionsLinkedList.Add(iMSInstitutionsLinked);
			    } 
			    return iMSInstitutionsLinkedList; 
			} 
			else 
			{ 
				return null; 
			} 

		}


		
	}
}
