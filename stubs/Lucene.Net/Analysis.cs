// Stand-in for the Lucene.Net 1.9/2.x analysis classes Analyzer, TokenStream, Tokenizer,
// TokenFilter, Token, LowerCaseFilter and StopFilter, written from this project's callers.
using System;
using System.Collections;
using System.IO;

namespace Lucene.Net.Analysis
{
	/// <summary>分析器：把字段文本变成词元流</summary>
	public abstract class Analyzer
	{
		public abstract TokenStream TokenStream(string fieldName, TextReader reader);
	}

	/// <summary>词元流</summary>
	public abstract class TokenStream
	{
		/// <summary>返回下一个词元，流结束时返回 null</summary>
		public abstract Token Next();
	}

	/// <summary>从 TextReader 读取字符的词元流</summary>
	public abstract class Tokenizer : TokenStream
	{
		protected TextReader input;
	}

	/// <summary>以另一个词元流为输入的词元流</summary>
	public abstract class TokenFilter : TokenStream
	{
		protected TokenStream input;

		protected TokenFilter(TokenStream input)
		{
			this.input = input;
		}
	}

	/// <summary>词元：文本及其在原文中的起止位置</summary>
	public class Token
	{
		/// <summary>
		/// Lucene.Net's Token also carries a type ("word" by default) and a position increment.
		/// This stub keeps only the text and the two offsets.
		/// </summary>
		private string termText;
		private int startOffset, endOffset;

		public Token(string text, int start, int end)
		{
			termText = text;
			startOffset = start;
			endOffset = end;
		}

		public string TermText() { return termText; }
		public int StartOffset() { return startOffset; }
		public int EndOffset() { return endOffset; }
	}

	/// <summary>把词元文本转为小写，位置不变</summary>
	public class LowerCaseFilter : TokenFilter
	{
		public LowerCaseFilter(TokenStream input) : base(input)
		{
		}

		public override Token Next()
		{
			Token t = input.Next();
			if (t == null)
				return null;
			return new Token(t.TermText().ToLower(), t.StartOffset(), t.EndOffset());
		}
	}

	/// <summary>去掉文本是停用词的词元</summary>
	public class StopFilter : TokenFilter
	{
		private Hashtable stopTable = new Hashtable();

		public StopFilter(TokenStream input, string[] stopWords) : base(input)
		{
			foreach (string word in stopWords)
				stopTable[word] = word;
		}

		public override Token Next()
		{
			for (Token t = input.Next(); t != null; t = input.Next())
			{
				if (!stopTable.Contains(t.TermText()))
					return t;
			}
			return null;
		}
	}
}
