// Stand-in for the Lucene.Net 1.9/2.x class Lucene.Net.Analysis.Standard.StandardFilter,
// written from this project's callers.
using Lucene.Net.Analysis;

namespace Lucene.Net.Analysis.Standard
{
	/// <summary>标准过滤器：这里的词元不来自标准分词器，原样传递</summary>
	public class StandardFilter : TokenFilter
	{
		public StandardFilter(TokenStream input) : base(input)
		{
		}

		public override Token Next()
		{
			return input.Next();
		}
	}
}
