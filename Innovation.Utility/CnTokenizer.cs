/*
 * Cuts text into tokens by forward longest matching against the shared dictionary Load.dict, which
 * must be loaded before a tokenizer is built. Each call to Next resumes at offset and skips blank
 * characters. It then emits either the longest dictionary word starting there, or a run of
 * characters none of which begins a dictionary entry, and returns null at the end of the text.
 */
using System;
using System.Collections;
using System.IO;
using Lucene.Net.Analysis;

namespace Innovation.Utility
{
	/// <summary>
	/// CnTokenizer 分词器，就是中文切分
	/// 词典从数据库中加载，这在Load类中完成
	/// 这里将汉字的分词分成词和字两种方式，首先查词典，如果是
	/// 词条则符合，作为一个词来切分，而如果不是词元，那么将逐
	/// 字往后面添加，这样就完成了切分的工作，这种切分的方法是
	/// 基于汉语有300多个字母的，只要验证连续的字母是否存在于
	/// 词典中、
	/// 这是一个完整的分词器，无疑分词比较细小而且完全，考虑到搜索概念的完全性，
	/// 采用粗粒度，但是也给出了相应的一些优化，比如词的最大的长度的确定就非常重要，
	/// 在这之前和英文一样，先采用了一个标准过滤器过滤了不可辨认的字符，将自己不要
	/// 的字符过滤掉了，另外就是停用词处理，这在前面是教过滤的，有意思的是对于搜索系统
	/// 而言的，所以在加载的时候载入，在切分完成后把不好的关键词过滤掉。
	/// 总之，这是一个好的系统，主要体现在如下几个方面：
	/// （1）在切分为概念的时候借鉴了搜索引擎关键词切分的细致，这回大大增加了用户在搜索
	/// 界面输入关键词的做出的反应，可以搜到，但是却加重了索引数据库的负担。
	/// （2）分词器中区分了词与词元是基于概念的分类和以单个字符来切分的优化。
	/// （3）考虑到概念内容的完整性，最终这里采用了完全分词的做法，高召回率。
	/// （4）停用词不是一次性的，例如我们会在传递查询的时候过滤，也会在概念概念、类别的
	/// 分类时候过滤停用词。
	/// </summary>
	public class CnTokenizer: Tokenizer
	{
		private int offset = 0, wordIndex = 0, dataLen = 0;
		public double TextSeg_Span = 0;

		private int start;
		private string text;

		public Hashtable dict = new Hashtable();

		public CnTokenizer()
		{
			//从数据库中读取的词汇放到了字典表中，所以Load对象中的Hashtable为空的现象是由于加载不成功造成的。Load对象第一条就是
			//dict中放置的第一个字符而索引为空说明还没有加载，所以能通过。
			dict = Load.dict;
			if (dict.Count==0)
				throw new ArgumentNullException("词典为空");
		}
		
		/// <summary>
		/// 构造器类，使用Load中加载的词典创建分词对象
		/// </summary>
		/// <param name="reader">分词器</param>
		public CnTokenizer(System.IO.TextReader reader)
		{
			input = reader;
			text = input.ReadToEnd();
			dataLen = text.Length;
			
			dict = Load.dict;
			
			if (dict.Count==0)
				throw new ArgumentNullException("词典为空");
		}
		

		/// <summary>
		/// 重载Next方法
		/// </summary>
		/// <returns>next词元</returns>
		public override Token Next()
		{
			if (dict.Count == 0)
				throw new ArgumentNullException("词典加载错误！");
			
			string word = "";
			start = offset; //设置当前分词器的位置
			wordIndex = start;
			
			while(start < dataLen)
			{
				//获得一个字符串
				string ch = text.Substring(start, 1);
				//能够得到字符
				if(ch != null && ch.Trim().Length != 0)
				{
					//如果字符流中的字符不是词典里面的字符，那么进一步查看后面的所有字符直到为一个词条
					//得到词条
					if(dict.Contains(ch.ToLower()))
					{
						// dict[ch] holds the length of the longest word starting with ch, capped
						// here at the text length, and lengths are tried from longest down.
						// Example: with dict["中"]=3 and text "中国人民", "中国人" is tried first, then
						// "中国", then "中".
						for (int i=(int) dict[ch.ToLower()],j=(i > dataLen ? dataLen : i) ; j>0 ; j--)
						{
							if (start + j <= dataLen && dict.Contains(text.Substring(start, j)))
							{
								offset = start + j;
								break;
							}
						}
						// No prefix matched, so one character is emitted to keep the position
						// moving.
						if (offset == start)
							offset = start + 1;
						word = text.Substring(start , offset - start);
						start = offset;
					}
					else
					{
						// Characters that start no dictionary word are gathered into one token,
						// including any spaces inside the run; the run ends at the first character
						// found in the dictionary or at the end of the text.
						while(offset < dataLen && !dict.Contains(text.Substring(offset, 1)))
						{
							offset ++;
						}
						word = text.Substring(start , offset - start);
						start = offset;
					}
					//返回切分的词
					return new Token(word, wordIndex, wordIndex + word.Length);
				}
				//否则进行强增
				else
				{
					start ++;
					offset = start;
					wordIndex = start;
				}
			}
			return null;
		}		
	}//End Class
}
