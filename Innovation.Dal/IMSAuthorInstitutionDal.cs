/*
 * Reads and writes IMS_AuthorInstitution rows, each holding its own id plus an author id, an
 * institution id and a department id. Writes all go through
 * CreateUpdateDelete_IMS_AuthorInstitution with an EnumDataAction code in @DataAction, and each
 * has an overload that enlists in a caller's SqlTransaction. Primary-key reads use inline SQL and
 * Populate_IMSAuthorInstitution_FromDr. The two foreign-key reads call stored procedures and build
 * an Author or an IMSInstitution from the single row they expect. Those reads send @IMS_AuthorID
 * and @IMS_InstitutionID, the same parameter names the writes use for a row's author and
 * institution.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Xml.Serialization;
using Innovation.Model;
using Innovation.Common;
namespace Innovation.Dal {
	/// <summary>
	/// Dla implementacji obiektu typu IMSAuthorInstitutionDal (IMS_AuthorInstitution)
	/// </summary>
	public class IMSAuthorInstitutionDal : Innovation.IDal.IIMSAuthorInstitutionDal, Innovation.IDal.IIMSAuthorInstitutionDalBase {

		/// <summary>
		/// The class has no fields; each method builds its own parameters and goes through
		/// SqlHelper with Conn.SqlConn or a given transaction.
		/// </summary>
		public IMSAuthorInstitutionDal () {
		}

		/// <summary>
		/// Sends all five parameters, including the row's own IMS_AuthorInstitutionID. The return
		/// is the procedure's first result cast to int, so a null result or a non-int type makes
		/// the cast throw.
		/// </summary>
		public int Create_IMSAuthorInstitutionInsert (Innovation.Model.IMSAuthorInstitution _IMSAuthorInstitution)
		{
				string sp="CreateUpdateDelete_IMS_AuthorInstitution";
				// The assignments below fill pms by position, so the order of these five entries
				// must match indexes 0 to 4.
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorInstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionDepartID",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Insert;
			pms[1].Value =_IMSAuthorInstitution.IMSAuthorInstitutionID;
			pms[2].Value =_IMSAuthorInstitution.IMSAuthorID;
			pms[3].Value =_IMSAuthorInstitution.IMSInstitutionID;
			pms[4].Value =_IMSAuthorInstitution.IMSInstitutionDepartID;
			// Passing the connection string means this insert does not join any transaction the
			// caller holds; use the next overload for that.
			return (int)SqlHelper.ExecuteScalar(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Runs the same insert enlisted in transaction, so what it writes stays uncommitted until
		/// the caller commits, and is lost on rollback.
		/// </summary>
		public int Create_IMSAuthorInstitutionInsert (SqlTransaction transaction, Innovation.Model.IMSAuthorInstitution _IMSAuthorInstitution)
		{
				string sp="CreateUpdateDelete_IMS_AuthorInstitution";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorInstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionDepartID",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Insert;
			pms[1].Value =_IMSAuthorInstitution.IMSAuthorInstitutionID;
			pms[2].Value =_IMSAuthorInstitution.IMSAuthorID;
			pms[3].Value =_IMSAuthorInstitution.IMSInstitutionID;
			pms[4].Value =_IMSAuthorInstitution.IMSInstitutionDepartID;
			return (int)SqlHelper.ExecuteScalar(transaction,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Finds the row by IMS_AuthorInstitutionID and sends the three linked ids to overwrite.
		/// The return is ExecuteNonQuery's row count, which is -1 when the procedure runs with
		/// NOCOUNT ON.
		/// </summary>
		public int Create_IMSAuthorInstitutionUpdate (Innovation.Model.IMSAuthorInstitution _IMSAuthorInstitution)
		{
				string sp="CreateUpdateDelete_IMS_AuthorInstitution";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorInstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionDepartID",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Update;
			pms[1].Value =_IMSAuthorInstitution.IMSAuthorInstitutionID;
			pms[2].Value =_IMSAuthorInstitution.IMSAuthorID;
			pms[3].Value =_IMSAuthorInstitution.IMSInstitutionID;
			pms[4].Value =_IMSAuthorInstitution.IMSInstitutionDepartID;
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Transactional twin of the update above; the caller commits or rolls back.
		/// </summary>
		public int Create_IMSAuthorInstitutionUpdate (SqlTransaction transaction, Innovation.Model.IMSAuthorInstitution _IMSAuthorInstitution)
		{
				string sp="CreateUpdateDelete_IMS_AuthorInstitution";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorInstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionID",SqlDbType.Int),
					new SqlParameter("@IMS_InstitutionDepartID",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Update;
			pms[1].Value =_IMSAuthorInstitution.IMSAuthorInstitutionID;
			pms[2].Value =_IMSAuthorInstitution.IMSAuthorID;
			pms[3].Value =_IMSAuthorInstitution.IMSInstitutionID;
			pms[4].Value =_IMSAuthorInstitution.IMSInstitutionDepartID;
			return SqlHelper.ExecuteNonQuery(transaction,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Only the action code and the row id are sent; the author, institution and department ids
		/// are not passed for a delete.
		/// </summary>
		public int Create_IMSAuthorInstitutionDelete (int IMS_AuthorInstitutionID)
		{
				string sp="CreateUpdateDelete_IMS_AuthorInstitution";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorInstitutionID",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Delete;
			pms[1].Value =IMS_AuthorInstitutionID;
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Transactional twin of the delete above, run on the transaction's connection.
		/// </summary>
		public int Create_IMSAuthorInstitutionDelete (SqlTransaction transaction, int IMS_AuthorInstitutionID)
		{
				string sp="CreateUpdateDelete_IMS_AuthorInstitution";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@IMS_AuthorInstitutionID",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Delete;
			pms[1].Value =IMS_AuthorInstitutionID;
			return SqlHelper.ExecuteNonQuery(transaction,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Do IMSAuthorInstitution - jedna linia dla IMS_AuthorInstitutionDal implementacji
		/// </summary>
		public Innovation.Model.IMSAuthorInstitution Populate_IMSAuthorInstitution_FromDr(DataRow row)
		{
		    // The object is built before the null test, yet a null row still returns null, never
		    // an empty object.
		    Innovation.Model.IMSAuthorInstitution _IMSAuthorInstitution = new Innovation.Model.IMSAuthorInstitution();
		    if (row!=null)
		    {
				// All four columns go through Convert.ToInt32, so a NULL in any of them, the
				// department id included, throws InvalidCastException instead of giving 0.
				_IMSAuthorInstitution.IMSAuthorInstitutionID = Convert.ToInt32(row["IMS_AuthorInstitutionID"]);
				_IMSAuthorInstitution.IMSAuthorID = Convert.ToInt32(row["IMS_AuthorID"]);
				_IMSAuthorInstitution.IMSInstitutionID = Convert.ToInt32(row["IMS_InstitutionID"]);
				_IMSAuthorInstitution.IMSInstitutionDepartID = Convert.ToInt32(row["IMS_InstitutionDepartID"]);
            }
            else
                return null;
		    return _IMSAuthorInstitution;
		}

		/// <summary>
		/// Zmierzyc IMSAuthorInstitution - jedna linia dla IMS_AuthorInstitutionDal implementacji
		/// </summary>
		/// <returns>
		/// IMSAuthorInstitution - obiekt typu
		/// </returns>
		public Innovation.Model.IMSAuthorInstitution Get_IMSAuthorInstitution(int iMS_AuthorInstitutionID)
		{
			SqlParameter[] pms=new SqlParameter[] {
				new SqlParameter("@IMS_AuthorInstitutionID",SqlDbType.Int)			};
			pms[0].Value = iMS_AuthorInstitutionID;
			// The id is bound as a parameter; select * leaves Populate reading the four columns by
			// name.
			string sql="select * from IMS_AuthorInstitution where IMS_AuthorInstitutionID=@IMS_AuthorInstitutionID";
			DataSet ds =SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql, pms);
			// A DataSet without tables returns null, the same as an id that matches nothing.
			if(ds.Tables.Count<1){
				ds.Dispose(); 
				return null;
			}
			// Only the first matching row is mapped; extra rows are ignored, and no rows gives
			// null.
			if(ds.Tables[0].Rows.Count>=1)
			{
				return this.Populate_IMSAuthorInstitution_FromDr(ds.Tables[0].Rows[0]);
			}
			else{
				return null;
			}

		}

		/// <summary>
		/// Zmierzyc wszystkie IMSAuthorInstitutions - jedna linia dla IMS_AuthorInstitutionDal implementacji
		/// </summary>
		/// <returns>
		/// Obiekt zapisuje dane dostepu (pompa)
		/// </returns>
		public  DataSet Get_IMSAuthorInstitutionAll()
		{
			// Returns every row as an unmapped DataSet with no ORDER BY, so row order is not
			// fixed.
			string sql="select * from IMS_AuthorInstitution";
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}

		/// <summary>
		/// With nStart 5, every row is returned except those with the five lowest
		/// IMS_AuthorInstitutionID values. Only the subquery is sorted, so the returned rows have
		/// no guaranteed order.
		/// </summary>
		public  DataSet Get_IMSAuthorInstitutionsByStart(int nStart)
		{
			// The subquery skips the lowest nStart IDs. nStart is an int, so it can only add digits to the text.
			string ssql="Select *  from IMS_AuthorInstitution as temp where temp.IMS_AuthorInstitutionID not in (select top "+nStart+" IMS_AuthorInstitutionID from IMS_AuthorInstitution order by IMS_AuthorInstitutionID)";
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,ssql);
		}

		public  DataSet Get_IMSAuthorInstitutionsByStart(int nStart, int nCount)
		{
			// Pages by ID order. With nStart 40 and nCount 20 the result is the rows with the 41st
			// to 60th lowest IMS_AuthorInstitutionID values, sorted, or fewer once the table runs
			// out. Gaps in the IDs do not shift pages, because nStart counts rows.
			string ssql="Select top "+nCount+" *  from IMS_AuthorInstitution as temp where temp.IMS_AuthorInstitutionID not in (select top "+nStart+" IMS_AuthorInstitutionID from IMS_AuthorInstitution order by IMS_AuthorInstitutionID) order by IMS_AuthorInstitutionID";
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,ssql);
		}

		/// <summary>
		/// Zmierzyc strome powiazana jako Author - jedna linia dla IMS_AuthorInstitutionDal implementacji
		/// </summary>
		/// <returns>
		/// Author zapis typu obiekt, obiekt null znaczy bledu.
		/// </returns>
		public Innovation.Model.Author SelectFKByFK_IMS_AuthorInstitution_AuthorFROMAuthor(int iMSAuthorID)
		{
				// Runs the author procedure for one author id. Unlike Get_IMSAuthorInstitution,
				// which takes the first of any number of rows, this accepts exactly one.
				string sp="SelectFKByFK_IMS_AuthorInstitution_Author";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@IMS_AuthorID",SqlDbType.Int)			};
				pms[0].Value =iMSAuthorID;
				DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
				if(ds.Tables.Count<1){
					ds.Dispose(); 
					return null;
				}
				// Zero rows and more than one row both give null, so a caller cannot tell a
				// duplicated author id from a missing one.
				if(ds.Tables[0].Rows.Count==1)
				{
					Innovation.Model.Author _Author=new Innovation.Model.Author();
					// Only AuthorId goes through Convert.ToInt32 and throws on NULL; every other
					// column is read with ToString, so NULL text becomes "".
					if (  ds.Tables[0].Rows[0]!=null ) {
					_Author.AuthorId=System.Convert.ToInt32(ds.Tables[0].Rows[0]["AuthorId"]);
					_Author.AuthorName=ds.Tables[0].Rows[0]["AuthorName"].ToString();
					_Author.Alias=ds.Tables[0].Rows[0]["Alias"].ToString();
					_Author.AuthorWorkPlace=ds.Tables[0].Rows[0]["AuthorWorkPlace"].ToString();
					_Author.IMSAuthorPost=ds.Tables[0].Rows[0]["IMS_AuthorPost"].ToString();
					_Author.IMSAuthorPosition=ds.Tables[0].Rows[0]["IMS_AuthorPosition"].ToString();
					_Author.IMSAuthorAdress=ds.Tables[0].Rows[0]["IMS_AuthorAdress"].ToString();
					_Author.IMSAuthorTel=ds.Tables[0].Rows[0]["IMS_AuthorTel"].ToString();
					_Author.IMSAuthorFac=ds.Tables[0].Rows[0]["IMS_AuthorFac"].ToString();
					_Author.IMSAuthorEmail=ds.Tables[0].Rows[0]["IMS_AuthorEmail"].ToString();
					_Author.IMSAuthorPhoto=ds.Tables[0].Rows[0]["IMS_AuthorPhoto"].ToString();
					_Author.IMSAuthorBlog=ds.Tables[0].Rows[0]["IMS_AuthorBlog"].ToString();
					_Author.IMSAuthorResearchField=ds.Tables[0].Rows[0]["IMS_AuthorResearchField"].ToString();
					_Author.IMSAuthorResume=ds.Tables[0].Rows[0]["IMS_AuthorResume"].ToString();
					} else
						return null;
					return _Author;
				}
				else{
					return null;
				}
		}

		/// <summary>
		/// Zmierzyc strome powiazana jako IMS_Institution - jedna linia dla IMS_AuthorInstitutionDal implementacji
		/// </summary>
		/// <returns>
		/// IMS_Institution zapis typu obiekt, obiekt null znaczy bledu.
		/// </returns>
		public Innovation.Model.IMSInstitution SelectFKByFK_IMS_AuthorInstitution_IMS_InstitutionFROMIMS_Institution(int iMSInstitutionID)
		{
				// Same pattern as the author lookup, but the procedure is keyed by
				// @IMS_InstitutionID and the row is mapped to IMSInstitution.
				string sp="SelectFKByFK_IMS_AuthorInstitution_IMS_Institution";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@IMS_InstitutionID",SqlDbType.Int)			};
				pms[0].Value =iMSInstitutionID;
				DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
				if(ds.Tables.Count<1){
					ds.Dispose(); 
					return null;
				}
				// Exactly one row is required; zero rows or several rows give null.
				if(ds.Tables[0].Rows.Count==1)
				{
					Innovation.Model.IMSInstitution _IMSInstitution=new Innovation.Model.IMSInstitution();
					if (  ds.Tables[0].Rows[0]!=null ) {
					// IMS_InstitutionID throws on NULL through Convert.ToInt32, while the name,
					// type, address, post and telephone columns turn NULL into "".
					_IMSInstitution.IMSInstitutionID=System.Convert.ToInt32(ds.Tables[0].Rows[0]["IMS_InstitutionID"]);
					_IMSInstitution.IMSInstitutionName=ds.Tables[0].Rows[0]["IMS_InstitutionName"].ToString();
					_IMSInstitution.IMSInstitutionType=ds.Tables[0].Rows[0]["IMS_InstitutionType"].ToString();
					_IMSInstitution.IMSInstitutionAdr=ds.Tables[0].Rows[0]["IMS_InstitutionAdr"].ToString();
					_IMSInstitution.IMSInstitutionPost=ds.Tables[0].Rows[0]["IMS_InstitutionPost"].ToString();
					_IMSInstitution.IMSInstitutionTel=ds.Tables[0].Rows[0]["IMS_InstitutionTel"].ToString();
					} else
						return null;
					return _IMSInstitution;
				}
				else{
					return null;
				}
		}
	} /// End of Class
}
