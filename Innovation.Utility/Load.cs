/*
 * Sets up the process-wide state the other classes read: the current Connet server with its
 * "中文概念库" domain, the segmentation dictionary, the filter-word table and the Lucene index reader.
 * A constructor must run before CnTokenizer, DataBase or PublicModel is used, since they read
 * these statics. The dictionary and filter words are loaded only after the connection and domain
 * succeed.
 */
using System;
using Connet;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Lucene.Net.Index;
using System.IO;

namespace Innovation.Utility
{
	/// <summary>
	/// Load 主干类，加载中文词典文件，主要的任务是完成指定词典文件的加载
	/// to hashtable词典中并将词的最大长度存储起来，以及对一些全局变量的调用
	/// 比如连接池，或是词典的加载以及进行检测是否有词处理的文件的破坏
	/// </summary>
	public class Load
	{	
		public static Connet.Server server;
		public static Domain domain;
		public static Hashtable dict;

		public static string indexDir;//索引库目录
		public static IndexReader reader;//工作用索引
		public static Hashtable filtWords;

		static Load()
		{
			dict = new Hashtable();
			filtWords = new Hashtable();
		}
		
		public Load(string strDBName, string strSqlCnn)
		{
			try
			{
				Load.server = new Connet.Server(strDBName, strSqlCnn);
				// CurServer is set before LoadDict and LoadFiltWords because both query through
				// Connet.Server.CurServer.Database.
				Server.CurServer = server;
				if(server.Connection())
				{
					server.InitializeLanguage();
					domain = server.LoadDomain("中文概念库");
					Server.CurServer.CurDomain = domain;
					if(domain == null)
						throw new ArgumentNullException("数据库领域加载错误！");
				}
				else
				{
					throw new ArgumentNullException("Connet数据库链接错误！");
				}
				LoadDict();
				LoadFiltWords();
				
				indexDir = "c:\\index";
				if(!Directory.Exists(indexDir))
					Directory.CreateDirectory(indexDir);
				// The reader is opened only when a segments file exists; otherwise it keeps its
				// previous value.
				if(File.Exists(indexDir + Path.DirectorySeparatorChar + "segments"))
					reader = IndexReader.Open(indexDir);
			}
			catch(Exception)
			{
				// Every failure, including the connection and domain errors above, is replaced by
				// this one message.
				throw new ArgumentException("系统初始化出错，请查看数据库链接字符串是否正确以及Load加载情况！");
			}
		}

		public Load(string strDBName, string strSqlCnn, string strIndexDir)
		{
			try
			{
				Load.server = new Connet.Server(strDBName, strSqlCnn);
				Server.CurServer = server;
				if(server.Connection())
				{
					server.InitializeLanguage();
					domain = server.LoadDomain("中文概念库");
					Server.CurServer.CurDomain = domain;
					if(domain == null)
						throw new ArgumentNullException("数据库领域加载错误！");
				}
				else
				{
					throw new ArgumentNullException("Connet数据库链接错误！");
				}
				LoadDict();
				LoadFiltWords();
				
				indexDir = strIndexDir;
				if(!Directory.Exists(indexDir))
					Directory.CreateDirectory(indexDir);
				if(File.Exists(indexDir + Path.DirectorySeparatorChar + "segments"))
					reader = IndexReader.Open(indexDir);
			}
			catch(Exception)
			{
				throw new ArgumentException("系统初始化出错，请查看数据库链接字符串是否正确以及Load加载情况！");
			}
		}
		
		public static bool LoadDict()
		{
			SqlDataReader dataReader = null;
			try
			{
				SqlCommand sqlCmd = new SqlCommand(@"select * from concept where domain ='中文概念库'",Connet.Server.CurServer.Database);
				dataReader = sqlCmd.ExecuteReader();
				while(dataReader.Read())
				{
					// Column 1 is trimmed and its last two characters removed; a value shorter
					// than two characters throws and stops the load.
					string dictValue = dataReader.GetString(1).Trim();
					dictValue = dictValue.Substring(0, dictValue.Length - 2);
					if(dictValue.Trim() == "")
						continue;
					int len = dictValue.Length;
					// Each single-character key holds the length of the longest word starting with
					// that character. When a longer word arrives, it takes the character's old
					// value and the character is raised to the new length; e.g. with "中"=2, adding
					// "中国人" stores "中国人"=2 and "中"=3.
					if (!dict.Contains(dictValue)
						&& dict.Contains(dictValue.Substring(0, 1))
						&& (int) dict[dictValue.Substring(0, 1)] < len)
					{ 
						dict[dictValue] = dict[dictValue.Substring(0, 1)];
						dict[dictValue.Substring(0, 1)] = len;
					}
					else if (!dict.Contains(dictValue))
					{
						// A new word keeps its own length and seeds its first character if that is
						// absent; entries are never removed, so repeated loads only add.
						dict[dictValue] = len;
						if (!dict.Contains(dictValue.Substring(0, 1)))
							dict[dictValue.Substring(0, 1)] = len;
					}
				}
				dataReader.Close();
			}
			catch(Exception err)
			{
				throw new ArgumentNullException(err.ToString());
			}
			finally
			{
				if(dataReader != null)
					dataReader.Close();
			}
			return true;
		}

		public static bool LoadFiltWords()
		{
			SqlDataReader dataReader = null;
			try
			{
				SqlCommand sqlCmd = new SqlCommand(@"select * from filtWords",Connet.Server.CurServer.Database);
				dataReader = sqlCmd.ExecuteReader();
				int i = 0;
				while(dataReader.Read())
				{
					string filtValue = dataReader.GetString(1).Trim();
					// Duplicates are skipped, so values run 0, 1, 2… over distinct words in read
					// order.
					if(!filtWords.Contains(filtValue))
					{
						filtWords[filtValue] = i;
						i ++;
					}
				}
				dataReader.Close();
			}
			catch(Exception err)
			{
				throw new ArgumentNullException(err.ToString());
			}
			finally
			{
				if(dataReader != null)
					dataReader.Close();
			}
			return true;
		}

		private void LoadFiltWords(string strFileName)
		{
			if(!(System.IO.File.Exists(strFileName)))
				return;
			System.IO.StreamReader reader = null;
			string strLine;
			try
			{
				reader = new System.IO.StreamReader(strFileName);
				int i = 0;
				while((strLine = reader.ReadLine()) != null)
				{
					// Unlike the database version, a repeated line overwrites the earlier index.
					filtWords[strLine.Trim()] = i;
					i ++;
				}
			}
			catch(Exception)
			{
				reader.Close();
				throw new ArgumentException("加载过滤词表出错！");
			}
			finally
			{
				reader.Close();
			}
		}
		
		/// <summary>
		/// 关闭工作中的索引
		/// </summary>
		public static void CloseIndex()
		{
			// The field still refers to the closed reader until OpenIndex opens a new one.
			if(reader != null)
				reader.Close();
		}	
		
		/// <summary>
		/// 打开工作中的索引
		/// </summary>
		public static void OpenIndex()
		{
			// Falls back to c:\Index when no constructor has set the directory.
			if(indexDir == null)
				indexDir = "c:\\Index";
			if(!Directory.Exists(indexDir))
				Directory.CreateDirectory(indexDir);
			if(File.Exists(indexDir + Path.DirectorySeparatorChar + "segments"))
				reader = IndexReader.Open(indexDir);
		}	
	
	}//End CLASS

}//End NAME SCAPE
