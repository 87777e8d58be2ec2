/*
 * Builds the Lucene analysis chain for mixed Chinese and English text: the dictionary-driven
 * CnTokenizer cuts the text, then StandardFilter, LowerCaseFilter and StopFilter run on its tokens
 * in that order.
 */
using System;
using Lucene.Net;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using System.IO;


namespace Innovation.Utility
{
	/// <summary> 
	/// CnSegAnalyzer.
	/// 功能：该类的主要功能是实现了对中文字符进行较细化的分词，即以每个有可能的词作为可搜索的
	/// 关键词。当然这样处理无疑会增大索引数据库的信息量，但可以极大的考虑到用户查询的每一种形式。
	/// 基本做法是给出一个词典，加载词典到hashtable词典中并将词的最大长度存储起来，
	/// 可以提升词的索引作用和搜索作用，非词典当中分不出来的字符，将采用每一个字符进行切分而得到的
	/// 相应的优化。
	/// </summary>
	public class CnSegAnalyzer : Analyzer
	{
		/// <summary> 中英文停用词表，由StopFilter过滤使用。
		/// </summary>
		public static readonly string[] CHINESE_ENGLISH_STOP_WORDS = 
			new string[]{"a", "an", "and", "are", "as", "at", "be", "but", "by",
							"for", "if", "in", "into", "is", "it",
							"no", "not", "of", "on", "or", "s", "such",
							"t", "that", "the", "their", "then", "there", "these",
							"they", "this", "to", "was", "will", "with","我","我们"};
		
		/// <summary>
		/// 从指定的流中以分词器的形式创建分词类。
		/// </summary>
		/// <param name="fieldName">The name of the field is ignored</param>
		/// <param name="reader">分词器对象.</param>        
		/// <returns> 重写的分词器对象.</returns>
		public override TokenStream TokenStream(System.String fieldName, System.IO.TextReader reader)
		{
			// The field name is ignored, so every field is cut the same way; the tokenizer reads
			// the whole reader at once and needs Load.dict to be filled first.
			TokenStream result = new CnTokenizer(reader);
			result = new Lucene.Net.Analysis.Standard.StandardFilter(result);
			result = new Lucene.Net.Analysis.LowerCaseFilter(result);
			// Stop words are matched after lowercasing, so "The" and "the" are both dropped.
			result = new StopFilter(result, CHINESE_ENGLISH_STOP_WORDS);
			
			return result;
		}
	}
}
