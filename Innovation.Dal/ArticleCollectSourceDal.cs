/*
 * Maps ArticleCollectSource rows to and from the model class through SqlHelper, using the
 * connection string Conn.SqlConn. Inserts, updates and deletes all go through one stored
 * procedure, CreateUpdateDelete_ArticleCollectSource, and the @DataAction value taken from
 * EnumDataAction tells it which to do. Each write also has an overload that runs inside a
 * caller-supplied SqlTransaction. Get_ArticleCollectSource reads with inline SELECT text and hands
 * its first row to Populate_ArticleCollectSource_FromDr. The list and paging reads return the raw
 * DataSet, and the foreign-key read builds Article objects itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.Xml.Serialization;
using Innovation.Model;
using Innovation.Common;
namespace Innovation.Dal {
	/// <summary>
	/// Dla implementacji obiektu typu ArticleCollectSourceDal (ArticleCollectSource)
	/// </summary>
	public class ArticleCollectSourceDal : Innovation.IDal.IArticleCollectSourceDal, Innovation.IDal.IArticleCollectSourceDalBase {

		/// <summary>
		/// The class has no fields, so every method builds its own parameter array and reaches the
		/// database only through SqlHelper.
		/// </summary>
		public ArticleCollectSourceDal () {
		}

		public int Create_ArticleCollectSourceInsert (Innovation.Model.ArticleCollectSource _ArticleCollectSource)
		{
				string sp="CreateUpdateDelete_ArticleCollectSource";
				// The assignments below fill pms by index, so adding or reordering a parameter
				// here means shifting every index that follows.
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@ACSId",SqlDbType.Int),
					new SqlParameter("@ACSName",SqlDbType.VarChar),
					new SqlParameter("@ACSUrl",SqlDbType.VarChar)			};
			pms[0].Value=(int)EnumDataAction.Insert;
			pms[1].Value =_ArticleCollectSource.ACSId;
			pms[2].Value =_ArticleCollectSource.ACSName;
			pms[3].Value =_ArticleCollectSource.ACSUrl;
			// This overload passes the connection string rather than a transaction, so the insert
			// does not join any transaction the caller holds.
			return (int)SqlHelper.ExecuteScalar(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Runs the same insert as the overload above, but enlisted in transaction. The caller must
		/// keep that transaction's connection open and decides whether the row is committed or
		/// rolled back.
		/// </summary>
		public int Create_ArticleCollectSourceInsert (SqlTransaction transaction, Innovation.Model.ArticleCollectSource _ArticleCollectSource)
		{
				string sp="CreateUpdateDelete_ArticleCollectSource";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@ACSId",SqlDbType.Int),
					new SqlParameter("@ACSName",SqlDbType.VarChar),
					new SqlParameter("@ACSUrl",SqlDbType.VarChar)			};
			pms[0].Value=(int)EnumDataAction.Insert;
			pms[1].Value =_ArticleCollectSource.ACSId;
			pms[2].Value =_ArticleCollectSource.ACSName;
			pms[3].Value =_ArticleCollectSource.ACSUrl;
			return (int)SqlHelper.ExecuteScalar(transaction,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Finds the row by ACSId and sends the name and URL to overwrite. The return is
		/// ExecuteNonQuery's affected-row count, which SQL Server reports as -1 when the procedure
		/// runs with NOCOUNT ON.
		/// </summary>
		public int Create_ArticleCollectSourceUpdate (Innovation.Model.ArticleCollectSource _ArticleCollectSource)
		{
				string sp="CreateUpdateDelete_ArticleCollectSource";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@ACSId",SqlDbType.Int),
					new SqlParameter("@ACSName",SqlDbType.VarChar),
					new SqlParameter("@ACSUrl",SqlDbType.VarChar)			};
			pms[0].Value=(int)EnumDataAction.Update;
			pms[1].Value =_ArticleCollectSource.ACSId;
			pms[2].Value =_ArticleCollectSource.ACSName;
			pms[3].Value =_ArticleCollectSource.ACSUrl;
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Transactional twin of the update above; the changed row stays uncommitted until the
		/// caller commits transaction.
		/// </summary>
		public int Create_ArticleCollectSourceUpdate (SqlTransaction transaction, Innovation.Model.ArticleCollectSource _ArticleCollectSource)
		{
				string sp="CreateUpdateDelete_ArticleCollectSource";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@ACSId",SqlDbType.Int),
					new SqlParameter("@ACSName",SqlDbType.VarChar),
					new SqlParameter("@ACSUrl",SqlDbType.VarChar)			};
			pms[0].Value=(int)EnumDataAction.Update;
			pms[1].Value =_ArticleCollectSource.ACSId;
			pms[2].Value =_ArticleCollectSource.ACSName;
			pms[3].Value =_ArticleCollectSource.ACSUrl;
			return SqlHelper.ExecuteNonQuery(transaction,CommandType.StoredProcedure,sp, pms);
		}

		public int Create_ArticleCollectSourceDelete (int ACSId)
		{
				string sp="CreateUpdateDelete_ArticleCollectSource";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@ACSId",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Delete;
			pms[1].Value =ACSId;
			return SqlHelper.ExecuteNonQuery(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Transactional twin of the delete above, run inside the caller's transaction.
		/// </summary>
		public int Create_ArticleCollectSourceDelete (SqlTransaction transaction, int ACSId)
		{
				string sp="CreateUpdateDelete_ArticleCollectSource";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@DataAction",SqlDbType.Int),
					new SqlParameter("@ACSId",SqlDbType.Int)			};
			pms[0].Value=(int)EnumDataAction.Delete;
			pms[1].Value =ACSId;
			return SqlHelper.ExecuteNonQuery(transaction,CommandType.StoredProcedure,sp, pms);
		}

		/// <summary>
		/// Do ArticleCollectSource - jedna linia dla ArticleCollectSourceDal implementacji
		/// </summary>
		public Innovation.Model.ArticleCollectSource Populate_ArticleCollectSource_FromDr(DataRow row)
		{
		    // The object is created before the null test, but a null row still yields null rather
		    // than an empty object.
		    Innovation.Model.ArticleCollectSource _ArticleCollectSource = new Innovation.Model.ArticleCollectSource();
		    if (row!=null)
		    {
				// Convert.ToInt32 throws InvalidCastException on a DBNull ACSId. ToString on a
				// DBNull name or URL gives an empty string, so NULL text columns come back as ""
				// rather than null.
				_ArticleCollectSource.ACSId = Convert.ToInt32(row["ACSId"]);
				_ArticleCollectSource.ACSName = row["ACSName"].ToString();
				_ArticleCollectSource.ACSUrl = row["ACSUrl"].ToString();
            }
            else
                return null;
		    return _ArticleCollectSource;
		}

		/// <summary>
		/// Zmierzyc ArticleCollectSource - jedna linia dla ArticleCollectSourceDal implementacji
		/// </summary>
		/// <returns>
		/// ArticleCollectSource - obiekt typu
		/// </returns>
		public Innovation.Model.ArticleCollectSource Get_ArticleCollectSource(int aCSId)
		{
			SqlParameter[] pms=new SqlParameter[] {
				new SqlParameter("@ACSId",SqlDbType.Int)			};
			pms[0].Value = aCSId;
			// The id travels as a parameter, not as text in the SQL. Because of select *, Populate
			// depends on the columns ACSId, ACSName and ACSUrl being present by those names.
			string sql="select * from ArticleCollectSource where ACSId=@ACSId";
			DataSet ds =SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql, pms);
			// A DataSet with no tables yields null, the same result as a missing id.
			if(ds.Tables.Count<1){
				ds.Dispose(); 
				return null;
			}
			// When several rows match, only the first is mapped; when no row matches, the result
			// is null.
			if(ds.Tables[0].Rows.Count>=1)
			{
				return this.Populate_ArticleCollectSource_FromDr(ds.Tables[0].Rows[0]);
			}
			else{
				return null;
			}

		}

		/// <summary>
		/// Zmierzyc wszystkie ArticleCollectSources - jedna linia dla ArticleCollectSourceDal implementacji
		/// </summary>
		/// <returns>
		/// Obiekt zapisuje dane dostepu (pompa)
		/// </returns>
		public  DataSet Get_ArticleCollectSourceAll()
		{
			// Returns the DataSet unmapped and in no fixed row order; callers read the columns by
			// name.
			string sql="select * from ArticleCollectSource";
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,sql);
		}

		/// <summary>
		/// Skips the first nStart ACSId values the subquery yields, in ACSId order, and returns
		/// every row after them.
		/// </summary>
		public  DataSet Get_ArticleCollectSourcesByStart(int nStart)
		{
			// With nStart 20 the subquery lists the 20 lowest ACSId values and every other row is
			// returned. With nStart 0, TOP 0 yields no IDs, so all rows come back. The outer query
			// has no ORDER BY, so the order of the result is not fixed.
			string ssql="Select *  from ArticleCollectSource as temp where temp.ACSId not in (select top "+nStart+" ACSId from ArticleCollectSource order by ACSId)";
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,ssql);
		}

		public  DataSet Get_ArticleCollectSourcesByStart(int nStart, int nCount)
		{
			// Pages by ID order. With nStart 20 and nCount 10 the result holds the rows with the
			// 21st to 30th lowest ACSId values, sorted by ACSId, or fewer near the end of the
			// table. Since nStart counts rows rather than ID values, gaps in ACSId do not shift
			// the pages.
			string ssql="Select top "+nCount+" *  from ArticleCollectSource as temp where temp.ACSId not in (select top "+nStart+" ACSId from ArticleCollectSource order by ACSId) order by ACSId";
			return SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.Text,ssql);
		}

		/// <summary>
		/// Zmierzyc kolekcja powiazana jako Article - jedna linia dla ArticleCollectSourceDal implementacji
		/// </summary>
		/// <returns>
		/// Article kolekcja typu IList, obiekt null znaczy bledu.
		/// </returns>
		public IList<Innovation.Model.Article> SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticle(int aCSId)
		{
				// Loads the Article rows linked to the given ACSId through a stored procedure
				// rather than inline SQL.
				string sp="SelectPKByFK_ARTICLE_R_Source__ARTICLEC";
				SqlParameter[] pms=new SqlParameter[] {
					new SqlParameter("@ACSId",SqlDbType.Int)			};
				pms[0].Value =aCSId;
				DataSet ds=SqlHelper.ExecuteDataset(Conn.SqlConn,CommandType.StoredProcedure,sp, pms);
				if(ds.Tables.Count<1){
					ds.Dispose(); 
					return null;
				}
				// No matching articles gives null, not an empty list, so callers must test for
				// null before iterating.
				if(ds.Tables[0].Rows.Count>=1)
				{
					IList<Innovation.Model.Article> _ArticleList=new List<Innovation.Model.Article>();
					foreach(DataRow row in ds.Tables[0].Rows)
					{
						Innovation.Model.Article _Article=new Innovation.Model.Article();
					// Each column is copied by name. ArticleId, ACSId and InstitutionId go through
					// Convert.ToInt32 and throw on NULL, while every text column turns NULL into
					// "".
					_Article.ArticleId=System.Convert.ToInt32(row["ArticleId"]);
					_Article.CArticleName=row["CArticleName"].ToString();
					_Article.EArticleName=row["EArticleName"].ToString();
					_Article.ArticleUrl=row["ArticleUrl"].ToString();
					_Article.ACSId=System.Convert.ToInt32(row["ACSId"]);
					_Article.JournalCName=row["JournalCName"].ToString();
					_Article.JournalEName=row["JournalEName"].ToString();
					_Article.Volume=row["Volume"].ToString();
					_Article.CKeyWord=row["CKeyWord"].ToString();
					_Article.EKeyWord=row["EKeyWord"].ToString();
					_Article.CAbstract=row["CAbstract"].ToString();
					_Article.EAbstract=row["EAbstract"].ToString();
					_Article.Fund=row["Fund"].ToString();
					_Article.DOI=row["DOI"].ToString();
					_Article.ClassifyNum=row["ClassifyNum"].ToString();
					_Article.JibiaoKeyWord=row["jibiaoKeyWord"].ToString();
					_Article.JibiaoClassifyNum=row["jibiaoClassifyNum"].ToString();
					_Article.AuthorString=row["AuthorString"].ToString();
					_Article.WorkPlaceString=row["WorkPlaceString"].ToString();
					_Article.FirstAuthor=row["FirstAuthor"].ToString();
					_Article.InstitutionId=System.Convert.ToInt32(row["InstitutionId"]);
					_Article.EAuthorString=row["EAuthorString"].ToString();
					_Article.EWorkPlaceString=row["EWorkPlaceString"].ToString();
					// The unboxing cast to short needs isChinese to arrive as a non-null smallint;
					// any other column type, or NULL, throws InvalidCastException.
					_Article.IsChinese=(short)row["isChinese"];
					_ArticleList.Add(_Article);
					}
					return _ArticleList;
				}
				else{
					return null;
				}
		}
	} /// End of Class
}
