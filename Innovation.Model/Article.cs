/*
 * Holds one article row as plain settable properties with no logic. Many of the C- and E-prefixed
 * members come in matching pairs.
 */
namespace Innovation.Model
{
	/// <summary>
	/// 文章实体类
	/// </summary>
	public class Article
	{
		/// <summary>
		/// This is the key that Get_Article and Create_ArticleDelete take, and the articleId that
		/// the child-table lookups take.
		/// </summary>
		public int ArticleId { get; set; }
		public string CArticleName { get; set; }
		public string EArticleName { get; set; }
		public string ArticleUrl { get; set; }
		/// <summary>
		/// The key of the ArticleCollectSource this article belongs to. IArticleDal resolves it to
		/// the full source entity.
		/// </summary>
		public int ACSId { get; set; }
		public string JournalCName { get; set; }
		public string JournalEName { get; set; }
		public string Volume { get; set; }
		public string CKeyWord { get; set; }
		public string EKeyWord { get; set; }
		public string CAbstract { get; set; }
		public string EAbstract { get; set; }
		public string Fund { get; set; }
		public string DOI { get; set; }
		public string ClassifyNum { get; set; }
		public string JibiaoKeyWord { get; set; }
		public string JibiaoClassifyNum { get; set; }
		public string AuthorString { get; set; }
		public string WorkPlaceString { get; set; }
		public string FirstAuthor { get; set; }
		public int InstitutionId { get; set; }
		public string EAuthorString { get; set; }
		public string EWorkPlaceString { get; set; }
		public short IsChinese { get; set; }
	}
}
