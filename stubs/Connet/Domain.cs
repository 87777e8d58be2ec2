// Stand-in for the Connet knowledge-base library (Domain, Phrase), written from this project's
// callers.
using System;
using System.Collections;

namespace Connet
{
	/// <summary>领域：概念的词表和知识树</summary>
	public class Domain
	{
		public Domain(string name)
		{
			Name = name;
		}

		public string Name { get; }

		/// <summary>知识树（KnowTree）</summary>
		public ArrayList KnowTreeList { get; } = new ArrayList();

		/// <summary>词（Phrase），按文本排序，可用 BinarySearch 查找</summary>
		public ArrayList PhraseList { get; } = new ArrayList();
	}

	/// <summary>词：一个词及其各个义项概念</summary>
	public class Phrase : IComparable
	{
		private string text;

		public Phrase(Domain domain, string text)
		{
			this.text = text;
		}

		/// <summary>该词的概念（Concept）</summary>
		public ArrayList Meaning { get; } = new ArrayList();

		/// <summary>按文本（序数）比较</summary>
		public int CompareTo(object obj)
		{
			return string.CompareOrdinal(text, ((Phrase)obj).text);
		}

		public override string ToString()
		{
			return text;
		}
	}
}
