// Stand-in for the Lucene.Net 1.9/2.x class Lucene.Net.Index.IndexReader, written from this
// project's callers: nothing reads the index.
namespace Lucene.Net.Index
{
	/// <summary>索引读取器</summary>
	public class IndexReader
	{
		private IndexReader()
		{
		}

		/// <summary>打开指定目录下的索引</summary>
		public static IndexReader Open(string path)
		{
			return new IndexReader();
		}

		public void Close()
		{
		}
	}
}
