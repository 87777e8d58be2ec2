/*
 * Records a website's text and web files in the fileInfos table and reads file and table data back
 * through the shared connection Connet.Server.CurServer.Database, which Load's constructor sets
 * up. UploadFilesInfo(string) walks a directory tree with GetFilesInfo. The list overload then
 * classifies each file by extension with GetFileType, reads a title, and inserts one row per
 * text-type file. The instance methods share one SqlCommand, so its text and parameters are reset
 * before each use.
 */
using System;
using Innovation.Parsing;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace Innovation.Utility
{
	/// <summary>
	/// DataBase 的摘要说明。
	/// </summary>
	public class DataBase
	{
		private SqlConnection sqlCnn = null;
		private SqlCommand sqlCmd = null;
		
		public DataBase()
		{
			try
			{
				// Any failure, including a missing current server, is wrapped in an
				// ArgumentException.
				sqlCnn = Connet.Server.CurServer.Database;
				sqlCmd = new SqlCommand();
				sqlCmd.Connection = sqlCnn;
			}
			catch(Exception e)
			{
				throw new ArgumentException(e.ToString());
			}
		}

		/// <summary>
		/// 将网站下的所有文章上传到数据库中，并且上传该文章id信息、来源、标题、Url、类型等
		/// 其中，附带了若干信息诸如：编号、标题、来源、截至时间、发布时间/URL信息等，
		/// 总之在该方法中，相应的信息会上传到数据库当中，用于以后的文章以类型检索以后的
		/// 知识库操作
		/// </summary>
		/// <param name="arrFiles">文章集合</param>
		public void UploadFilesInfo(ArrayList arrFiles)
		{
			foreach(FileInfo file in arrFiles)
			{
				string filePath = file.FullName;
				string strDir = file.DirectoryName;
				// Keeps only the last folder with its leading separator: C:\site\news\a.htm gives
				// "\news" and then the URL "/news/a.htm".
				string fileDir = strDir.Substring(strDir.LastIndexOf(Path.DirectorySeparatorChar));
				string fileUrl = fileDir + "\\" + file.Name;
				try
				{
					fileUrl = fileUrl.Replace("\\", "/");
					string fileExt = file.Extension;
					int fileType = GetFileType(fileExt);
					string fileTitle = "";
					
					if(fileType == 0 && fileExt != ".txt")  //网页文件
					{
						StreamReader htmlReader = new StreamReader(file.FullName, System.Text.Encoding.Default);
						string html = htmlReader.ReadToEnd();
						htmlReader.Close();
						
						System.Text.Encoding codingtype = Parser.GetHtmlEncoding(html);
						// The file is read first with the system default encoding and passed to
						// Parser.GetHtmlEncoding; it is read again only when the returned encoding
						// differs.
						if(!codingtype.Equals(System.Text.Encoding.Default))
						{
							htmlReader = new StreamReader(file.FullName, codingtype);
							html = htmlReader.ReadToEnd();
							htmlReader.Close();
						}
						
						fileTitle = Parser.GetHtmlTitle(html).Trim();
						if(fileTitle.Trim() == "")
						{
							// Falls back to the name before the first dot, so "a.b.htm" becomes
							// "a".
							fileTitle = file.Name.Substring(0, file.Name.IndexOf("."));
						}
						
					}
					else  //非网页文件
					{
						// .txt files and all non-text files use the name minus its extension as
						// title.
						fileTitle = file.Name.Trim().Substring(0, file.Name.Trim().Length - fileExt.Length);
					}

					
					// Only type 0 reaches the insert; the title is worked out before this test for
					// every file.
					if(fileType != 0)  //文件类型为非 Txt和HTML文件
						continue;
					try
					{
						// fileIndexed starts as '0' and fileDate is stored as DateTime.Now text;
						// an insert failure stops the remaining files.
						string strSql = @"insert into fileInfos (fileTitle,fileFrom,fileDate,fileUrl,fileExt, fileType, fileIndexed)"
							+ @"values(@fileTitle,@fileFrom,@fileDate,@fileUrl,@fileExt,@fileType,'0')";
						sqlCmd.CommandText = strSql;
						sqlCmd.Parameters.Clear();
						sqlCmd.Parameters.Add("@fileTitle", SqlDbType.NVarChar).Value = fileTitle;
						sqlCmd.Parameters.Add("@fileFrom", SqlDbType.NVarChar).Value = filePath;
						sqlCmd.Parameters.Add("@fileDate", SqlDbType.NVarChar).Value = DateTime.Now.ToString();
						sqlCmd.Parameters.Add("@fileUrl", SqlDbType.NVarChar).Value = fileUrl;
						sqlCmd.Parameters.Add("@fileExt", SqlDbType.NVarChar).Value = fileExt;
						sqlCmd.Parameters.Add("@fileType", SqlDbType.NVarChar).Value = fileType.ToString();
						sqlCmd.ExecuteNonQuery();
						sqlCmd.Parameters.Clear();
					}
					catch(Exception err)
					{
						throw new ArgumentException("文件信息存储数据库时候出错！错误信息：" + err.ToString());
					}
				}
				catch(Exception)
				{
					throw;
				}
			}
		}
		
		//	将文件的类型进行判断，采用哈希表进行存储和查找
		private static string[] textExtension ={".html",".htm",".mht",".txt", ".shtml", ".asp", ".aspx"};
		/// <summary>
		/// Extension lookups use the default case-sensitive Hashtable comparison, so ".HTM" falls
		/// to type 3.
		/// </summary>
		public static Hashtable TextExtension = new Hashtable();
		private static string[] imageExtension = {".jpg",".bmp",".gif", ".png"};
		public static Hashtable ImageExtension = new Hashtable();
		private static string[] videoExtension = {".rm",".avi",".mpeg", ".swf"};
		public static Hashtable VideoExtension = new Hashtable();

		static DataBase()
		{
			for(int i = 0 ; i < textExtension.Length ; i ++ )
			{
				TextExtension.Add(textExtension[i], i);
			}
			for(int i = 0 ; i < imageExtension.Length ; i ++ )
			{
				ImageExtension.Add(imageExtension[i], i);
			}
			for(int i = 0 ; i < videoExtension.Length ; i ++ )
			{
				VideoExtension.Add(videoExtension[i], i);
			}
		}
		
		/// <summary>
		/// 根据文件扩展名判断文件的类型
		/// </summary>
		/// <param name="fileExt">文件扩展名</param>
		/// <returns>0 文本文档 1 图像文件 2 视频文件 3 其他文件</returns>
		public static int GetFileType(string fileExt)
		{
			if(TextExtension.Contains(fileExt))
				return 0;
			if(ImageExtension.Contains(fileExt))
				return 1;
			if(VideoExtension.Contains(fileExt))
				return 2;
			return 3;
		}
		
		/// <summary>
		/// 将所指定的文件夹下的文件进行列表
		/// </summary>
		/// <param name="dir">目录文件夹的实体</param>
		public void GetFilesInfo(DirectoryInfo dir, ref ArrayList arrFiles)
		{
			FileInfo[] dirFiles = dir.GetFiles();
			for(int i = 0 ; i < dirFiles.Length ; i ++)
			{
				FileInfo fileInfo = dirFiles[i];
				// Names starting with "~" are skipped; a folder's own files are added before those
				// of its subfolders, depth first.
				if(fileInfo.Name.StartsWith("~"))
				{
					continue;
				}
				arrFiles.Add(fileInfo);
			}
			DirectoryInfo[] subDirs = dir.GetDirectories();
			for(int i = 0 ; i < subDirs.Length ; i ++)
			{
				DirectoryInfo subDir = subDirs[i];
				//对所有的文件夹执行Add操作
				GetFilesInfo(subDir, ref arrFiles);
			}
		}

		/// <summary>
		/// 将某目录下的所有文件保存到数据库FileInfos表中
		/// </summary>
		/// <param name="strDir">目录名称</param>
		public void UploadFilesInfo(string strDir)
		{
			DirectoryInfo dirInfo = new DirectoryInfo(strDir);
			ArrayList arrFiles = new ArrayList();
			GetFilesInfo(dirInfo, ref arrFiles);
			UploadFilesInfo(arrFiles);
		}

		/// <summary>
		/// 获得fileUp表中登记且存在的文件信息
		/// </summary>
		/// <returns>文件相关ArrayList</returns>
		public ArrayList GetFilesInfo()
		{
			ArrayList arrFiles = new ArrayList();
			SqlDataReader dataReader = null;
			try
			{
				string strSql = "select fileUrl from fileUp";	
				sqlCmd.CommandText = strSql;
				dataReader = sqlCmd.ExecuteReader();
				while(dataReader.Read())
				{
					string filePath = (string)dataReader[0];
					// Rows whose path no longer exists on disk are dropped without notice.
					if(System.IO.File.Exists(filePath))
					{
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
						arrFiles.Add(fileInfo);
					}
				}
				dataReader.Close();
			}
			catch(Exception e)
			{
				if(dataReader != null)
					dataReader.Close();
				// The reader is closed before the error is wrapped, so the shared connection is
				// free for later commands.
				throw new ArgumentException(e.ToString());
			}
			return arrFiles;
		}

		/// <summary>
		/// 根据指定的表名获取符合条件的表信息
		/// </summary>
		/// <returns>DataTable</returns>
		public static DataTable GetTable(string strTableName)
		{
			try
			{
				// The table name goes directly into the SQL text, and the returned DataTable is
				// named after it.
				string strSql = "select * from " + strTableName;			
				DataSet ds = new DataSet();
				
				SqlDataAdapter da = new SqlDataAdapter(strSql, Connet.Server.CurServer.Database);
				da.Fill(ds, strTableName);
				return ds.Tables[strTableName];
			}
			catch(Exception e)
			{
				throw new ArgumentException(e.ToString());
			}
		}

		/// <summary>
		/// 根据指定表的名称和条件获取相应的信息
		/// </summary>
		/// <param name="strTableName">表名称</param>
		/// <param name="strCondition">条件</param>
		/// <returns>DataTable</returns>
		public static DataTable GetTable(string strTableName, string strCondition)
		{
			try
			{
				// strCondition is placed as raw SQL after "where", e.g. GetTable("fileInfos",
				// "fileIndexed = '0'").
				string strSql = "select * from " + strTableName + " where " + strCondition;			
				DataSet ds = new DataSet();
				
				SqlDataAdapter da = new SqlDataAdapter(strSql, Connet.Server.CurServer.Database);
				da.Fill(ds, strTableName);
				return ds.Tables[strTableName];
			}
			catch(Exception e)
			{
				throw new ArgumentException(e.ToString());
			}
		}
	}//class end
}
