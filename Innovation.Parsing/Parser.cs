/*
 * Reads the declared charset and the title from raw HTML with case-insensitive regexes, falling
 * back to Encoding.Default or an empty string.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Innovation.Parsing
{
	/// <summary>
	/// 网页解析：取网页声明的编码和标题
	/// </summary>
	public class Parser
	{
		/// <summary>
		/// 网页 meta 中 charset 声明的编码，没有声明或不认识时为 Encoding.Default
		/// </summary>
		public static Encoding GetHtmlEncoding(string html)
		{
			// Captures a bare or quoted name, so charset="utf-8" gives utf-8.
			Match m = Regex.Match(html, @"<meta[^>]*charset\s*=\s*[""']?\s*([\w-]+)", RegexOptions.IgnoreCase);
			if(!m.Success)
				return Encoding.Default;
			try
			{
				// An unknown name throws ArgumentException, which falls back to the default.
				return Encoding.GetEncoding(m.Groups[1].Value);
			}
			catch(ArgumentException)
			{
				return Encoding.Default;
			}
		}

		/// <summary>
		/// 网页 title 标记中的文字，没有时为 ""
		/// </summary>
		public static string GetHtmlTitle(string html)
		{
			// Singleline lets the lazy group cross line breaks; the first title element wins.
			Match m = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			return m.Success ? m.Groups[1].Value : "";
		}
	}
}
