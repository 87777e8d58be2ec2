// Stand-in for the Connet knowledge-base library (Server), written from this project's callers.
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace Connet
{
	/// <summary>知识库服务器：连接数据库并加载领域</summary>
	public class Server
	{
		private string connectionString;

		public Server(string dbName, string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>当前服务器</summary>
		public static Server CurServer { get; set; }

		/// <summary>当前领域</summary>
		public Domain CurDomain { get; set; }

		/// <summary>知识库数据库连接</summary>
		public SqlConnection Database { get; private set; }

		/// <summary>打开数据库连接，失败时返回 false</summary>
		public bool Connection()
		{
			try
			{
				if (Database == null)
					Database = new SqlConnection(connectionString);
				if (Database.State != ConnectionState.Open)
					Database.Open();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>初始化语言（无需处理）</summary>
		public void InitializeLanguage()
		{
		}

		/// <summary>加载领域的概念和知识树，领域没有概念时返回 null</summary>
		public Domain LoadDomain(string name)
		{
			Domain domain = new Domain(name);
			Hashtable concepts = new Hashtable();	//概念名称 -> Concept
			Hashtable phrases = new Hashtable();	//词 -> Phrase
			using (SqlDataReader r = Query("select name from concept where domain = @domain order by id", name))
			{
				while (r.Read())
				{
					string concName = Text(r, 0);
					if (concName == null || concName == "" || concepts.Contains(concName))
						continue;
					int k = concName.LastIndexOf('_');
					string word = k < 0 ? concName : concName.Substring(0, k);
					Phrase phrase = (Phrase)phrases[word];
					if (phrase == null)
					{
						phrase = new Phrase(domain, word);
						phrases[word] = phrase;
						domain.PhraseList.Add(phrase);
					}
					Concept concept = new Concept(concName, phrase);
					phrase.Meaning.Add(concept);
					concepts[concName] = concept;
				}
			}
			if (concepts.Count == 0)
				return null;
			domain.PhraseList.Sort();

			Hashtable trees = new Hashtable();	//树名 -> KnowTree
			using (SqlDataReader r = Query("select name, comment from knowtree where domain = @domain order by id", name))
			{
				while (r.Read())
				{
					string treeName = Text(r, 0);
					if (treeName == null || trees.Contains(treeName))
						continue;
					KnowTree tree = new KnowTree(treeName, Text(r, 1) ?? "");
					trees[treeName] = tree;
					domain.KnowTreeList.Add(tree);
				}
			}

			Hashtable parents = new Hashtable();	//KnowNode -> 父节点编号
			using (SqlDataReader r = Query("select tree, serial, name, parent from knownode where domain = @domain order by id", name))
			{
				while (r.Read())
				{
					KnowTree tree = (KnowTree)Named(trees, Text(r, 0));
					string serial = Text(r, 1);
					if (tree == null || serial == null || tree.GetKnowNode(serial) != null)
						continue;
					KnowNode node = new KnowNode(serial, Text(r, 2) ?? "");
					tree.KnowNodeList.Add(node);
					parents[node] = Text(r, 3);
				}
			}
			foreach (KnowTree tree in domain.KnowTreeList)
			{
				foreach (KnowNode node in tree.KnowNodeList)
				{
					string parentSerial = (string)parents[node];
					node.Parent = parentSerial == null || parentSerial == "" ? null : tree.GetKnowNode(parentSerial);
					if (node.Parent == null)
						tree.Root.Add(node);
					else
						node.Parent.Children.Add(node);
				}
			}

			using (SqlDataReader r = Query("select tree, serial, attrname, attrvalue from nodeattr where domain = @domain order by ord, id", name))
			{
				while (r.Read())
				{
					KnowNode node = FindNode(trees, Text(r, 0), Text(r, 1));
					string attrName = Text(r, 2), attrValue = Text(r, 3);
					if (node != null)
						node.Attributes.Add(new Attribute(Named(concepts, attrName) ?? attrName, Named(concepts, attrValue) ?? attrValue));
				}
			}

			using (SqlDataReader r = Query("select tree, serial, concept from nodemember where domain = @domain order by id", name))
			{
				while (r.Read())
				{
					KnowNode node = FindNode(trees, Text(r, 0), Text(r, 1));
					Concept concept = (Concept)Named(concepts, Text(r, 2));
					if (node != null && concept != null && !node.Member.Contains(concept))
						node.Member.Add(concept);
				}
			}
			return domain;
		}

		private SqlDataReader Query(string sql, string domainName)
		{
			SqlCommand cmd = new SqlCommand(sql, Database);
			cmd.Parameters.Add("@domain", SqlDbType.NVarChar, 100).Value = domainName;
			return cmd.ExecuteReader();
		}

		private static string Text(SqlDataReader r, int i)
		{
			return r.IsDBNull(i) ? null : Convert.ToString(r.GetValue(i)).Trim();
		}

		private static object Named(Hashtable table, string key)
		{
			return key == null ? null : table[key];
		}

		private static KnowNode FindNode(Hashtable trees, string treeName, string serial)
		{
			KnowTree tree = (KnowTree)Named(trees, treeName);
			return tree == null || serial == null ? null : tree.GetKnowNode(serial);
		}
	}
}
