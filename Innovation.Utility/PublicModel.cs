/*
 * Gives static and instance lookups over the knowledge trees of the domain captured from
 * Server.CurServer.CurDomain, plus a file URL query on fileInfos. Node lookups walk
 * domain.KnowTreeList and ask each tree for a node by serial; the parent, member and children
 * helpers build on FindKnowNode. Every lookup returns null when no domain was captured.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using Connet;

namespace Innovation.Utility
{
	/// <summary>
	/// PublicModel 中存储了一些公共的内容，可以在界面对象中使用静态调用的
	/// 主要包括采用ConnetEx对象打开的数据库中
	/// </summary>
	public sealed class PublicModel
	{
		public static Domain domain;
		public static Connet.Server server;
		public static ArrayList KonwTrees;
		public ArrayList _KnowNodes = null;

		public PublicModel(string dbName, string strSqlCnn)
		{
		}
		static PublicModel()
		{
			// Runs once, on first use of the class, so Load must have set the current domain
			// before then; later changes to CurDomain are not seen here.
			domain = Server.CurServer.CurDomain;
		}

		public PublicModel()
		{
		}
		
		/// <summary>
		/// 获得知识树集合
		/// </summary>
		/// <returns>知识树ArrayList</returns>
		public ArrayList GetKnowTrees()
		{
			if(domain != null)
			{
				return domain.KnowTreeList;	
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 通过领域中的知识树集合来封装目前系统所具有的知识节点ArrayList
		/// </summary>
		/// <returns>知识节点ArrayList</returns>
		public ArrayList GetKnowNodes()
		{
			ArrayList arrNodes = new ArrayList();//所要返回的知识节点的ArrayList集合
			
			if(domain == null)
				return null;
			
			// Nodes of all trees are joined in tree order; an empty tree list gives an empty list.
			foreach(KnowTree _tree in domain.KnowTreeList)
			{
				arrNodes.AddRange(_tree.KnowNodeList);//因为知识树中的知识节点也以ArrayList进行存储所以使用AddRange方法进行添加
			}
			return arrNodes;
		}
		
		/// <summary>
		/// 通过知识节点编号来查找相应的知识节点,在所有知识树当中查找
		/// </summary>
		/// <param name="nodeSerial">知识节点编号Id信息，主要是在通过AssocNode获得知识节点的情况下判断</param>
		/// <returns>知识节点对象</returns>
		public static KnowNode FindKnowNode(string nodeSerial)
		{
			KnowNode node = null;
			
			if(domain == null)
				return null;
			
			foreach(KnowTree knowTree in domain.KnowTreeList)
			{
				//以次判断每个知识树中是否有所查找的知识节点
				node = knowTree.GetKnowNode(nodeSerial);
				// The first tree holding the serial wins.
				if(node != null)
					break;
			}
			return node;
		}

		/// <summary>
		/// 通过知识节点编号来查找相应的知识节点,在指定知识树当中查找
		/// </summary>
		/// <param name="knowTree">知识树</param>
		/// <param name="nodeSerial">知识节点编号Id信息，主要是在通过AssocNode获得知识节点的情况下判断</param>
		/// <returns>知识节点对象</returns>
		public static KnowNode FindKnowNode(string knowTree, string nodeSerial)
		{
			KnowNode node = null;
			
			if(domain == null)
				return null;
			
			foreach(KnowTree _knowTree in domain.KnowTreeList)
			{
				// Names are compared after trimming; if a same-named tree lacks the node, the
				// search goes on to the next tree with that name.
				if(_knowTree.TreeName.Trim()== knowTree.Trim())
				{
					//以次判断每个知识树中是否有所查找的知识节点
					node = _knowTree.GetKnowNode(nodeSerial);
					if(node != null)
						break;
				}
			}
			return node;
		}

		/// <summary>
		/// 返回指定知识节点的父节点
		/// </summary>
		/// <param name="nodeSerial">随机码</param>
		/// <returns>知识节点父知识节点</returns>
		public KnowNode KnowNodeParent(string nodeSerial)
		{
			KnowNode knowNode = FindKnowNode(nodeSerial);
			if(knowNode == null)
				return null;
			return knowNode.Parent;//获得该知识节点的父知识节点
		}
		

		/// <summary>
		/// 返回指定知识节点的知识成员
		/// </summary>
		/// <param name="nodeSerial">随机码</param>
		/// <returns>知识节点父知识成员</returns>
		public ArrayList KnowNodeMember(string nodeSerial)
		{
			KnowNode knowNode = FindKnowNode(nodeSerial);
			if(knowNode == null)
				return null;
			return knowNode.Member;//获得该知识节点的知识成员
		}

		/// <summary>
		/// 返回指定知识节点的字知识节点
		/// </summary>
		/// <param name="nodeSerial">随机码</param>
		/// <returns>知识节点父知识节点集合</returns>
		public ArrayList KnowNodeChildren(string nodeSerial)
		{
			KnowNode knowNode = FindKnowNode(nodeSerial);
			if(knowNode == null)
				return null;
			return knowNode.Children;//获得该知识节点的子知识节点
		}
		
		/// <summary>
		/// 根据关键词查找对应的知识节点
		/// </summary>
		/// <param name="nodeName">关键词的名称</param>
		/// <returns>对应的知识节点</returns>
		public ArrayList FindKnowNodes(string nodeName)
		{
			if(domain == null)
				return null;
			
			//首先查找和关键词nodeName相匹配的概念集
			ArrayList rtn = new ArrayList();
			
			Phrase phrase = null;
			// BinarySearch needs PhraseList kept sorted by Phrase's comparison; phrases come from
			// Server.CurServer.CurDomain while trees come from the static domain.
			int i = Server.CurServer.CurDomain.PhraseList.BinarySearch(new Phrase(Server.CurServer.CurDomain,nodeName));
			if(i < 0)
			{
				// No matching phrase gives null, while a phrase with no associated nodes gives an
				// empty list.
				return null;
			}

			phrase = (Phrase)Server.CurServer.CurDomain.PhraseList[i];
			foreach(Concept cpt in phrase.Meaning)
			{
				//在每个知识树中查找相应的知识节点
				foreach(KnowTree kt in domain.KnowTreeList)
				{
					// Every meaning is checked in every tree, so a node linked to several meanings
					// is added more than once.
					AssocNode an = kt.GetAssoc(cpt);
					if(an != null)
					{
						foreach(KnowNode kn in an.AssocList)
						{
							rtn.Add(kn);
						}
					}
				}
			}
			return rtn;
		}
		
		/// <summary>
		/// 通过fileInfos表里的files记录ID号来得到对应的资源URL信息
		/// </summary>
		/// <param name="fileId">fileInfos表里的files记录ID</param>
		/// <returns>返回该文件的URL</returns>
		public static string GetUrl(int fileId)
		{
			try
			{
				string strSql = "select fileUrl from fileInfos where fileId = @fileId";	
				SqlCommand sqlCmd = new SqlCommand();
				sqlCmd.Connection = Server.CurServer.Database;
				sqlCmd.CommandText = strSql;
				// The integer id is sent as VarChar text.
				sqlCmd.Parameters.Add("@fileId", SqlDbType.VarChar).Value = fileId.ToString();
				
				// No matching row yields null; any error yields an empty string.
				return (string)sqlCmd.ExecuteScalar();
			}
			catch(Exception)
			{
				return "";
			}
		}
	}
	
}
