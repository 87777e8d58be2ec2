// Stand-in for the Lucene.Net 1.9/2.x class Lucene.Net.Index.IndexReader, written from this
// project's callers: it only keeps the index folder; nothing reads the index.
using System.IO;

namespace Lucene.Net.Index
{
	/// <summary>索引读取器：保存索引目录</summary>
	public class IndexReader
	{
		private string path;

		private IndexReader(string path)
		{
			this.path = path;
		}

		/// <summary>打开指定目录下的索引</summary>
		public static IndexReader Open(string path)
		{
			if (!System.IO.Directory.Exists(path))
				throw new DirectoryNotFoundException(path);
			return new IndexReader(path);
		}

		public void Close()
		{
		}
	}
}
