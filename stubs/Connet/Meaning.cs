// Stand-in for the Connet knowledge-base library (Meaning, Concept, MeanBind, MeanState, Logic),
// written from this project's callers.
using System.Collections;

namespace Connet
{
	/// <summary>意义的基类</summary>
	public abstract class Meaning
	{
	}

	/// <summary>概念：带义项编号的名称，如"手机_1"</summary>
	public class Concept : Meaning
	{
		public Concept(string concName, Phrase phrase)
		{
			ConcName = concName;
			Phrase = phrase;
		}

		/// <summary>概念名称（含义项编号）</summary>
		public string ConcName { get; }

		/// <summary>概念所属的词</summary>
		public Phrase Phrase { get; }

		public override string ToString()
		{
			return ConcName;
		}
	}

	/// <summary>绑定意义</summary>
	public class MeanBind : Meaning
	{
		public object Bind { get; set; }
		public object Core { get; set; }
	}

	/// <summary>状态意义</summary>
	public class MeanState : Meaning
	{
		public object Action { get; set; }
		public object ActObject { get; set; }
		public object Subject { get; set; }
		public ArrayList States { get; } = new ArrayList();
	}

	/// <summary>逻辑意义</summary>
	public class Logic : Meaning
	{
		public ArrayList Parameter { get; } = new ArrayList();
	}
}
