// Stand-in for the Connet knowledge-base library (KnowTree, KnowNode, AssocNode, Attribute),
// written from this project's callers.
using System.Collections;

namespace Connet
{
	/// <summary>知识树</summary>
	public class KnowTree
	{
		public KnowTree(string treeName, string comment)
		{
			TreeName = treeName;
			Comment = comment;
		}

		public string TreeName { get; }
		public string Comment { get; }

		/// <summary>树中所有知识节点</summary>
		public ArrayList KnowNodeList { get; } = new ArrayList();

		/// <summary>顶层知识节点</summary>
		public ArrayList Root { get; } = new ArrayList();

		/// <summary>按编号查找知识节点，找不到返回 null</summary>
		public KnowNode GetKnowNode(string serial)
		{
			foreach (KnowNode node in KnowNodeList)
			{
				if (node.Serial == serial)
					return node;
			}
			return null;
		}

		/// <summary>以该概念为成员的知识节点，没有则返回 null</summary>
		public AssocNode GetAssoc(Concept concept)
		{
			ArrayList list = new ArrayList();
			foreach (KnowNode node in KnowNodeList)
			{
				if (node.Member.Contains(concept))
					list.Add(node);
			}
			return list.Count == 0 ? null : new AssocNode(list);
		}
	}

	/// <summary>知识节点</summary>
	public class KnowNode
	{
		public KnowNode(string serial, string name)
		{
			Serial = serial;
			Name = name;
		}

		public string Serial { get; }
		public string Name { get; }
		public KnowNode Parent { get; set; }

		/// <summary>子节点（KnowNode）</summary>
		public ArrayList Children { get; } = new ArrayList();

		/// <summary>属性（Attribute），按存储顺序</summary>
		public ArrayList Attributes { get; } = new ArrayList();

		/// <summary>成员概念（Concept）</summary>
		public ArrayList Member { get; } = new ArrayList();
	}

	/// <summary>概念关联的知识节点</summary>
	public class AssocNode
	{
		public AssocNode(ArrayList assocList)
		{
			AssocList = assocList;
		}

		/// <summary>关联的知识节点（KnowNode）</summary>
		public ArrayList AssocList { get; }
	}

	/// <summary>属性：名称和值，为概念时是 Concept，否则是文本</summary>
	public class Attribute
	{
		public Attribute(object attrName, object attrValue)
		{
			AttrName = attrName;
			AttrValue = attrValue;
		}

		public object AttrName { get; }
		public object AttrValue { get; }
	}
}
