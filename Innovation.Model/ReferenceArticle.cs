/*
 * Plain data holder for one reference of an article: its ID, the article ID, an RATId and four
 * text fields.
 */
namespace Innovation.Model
{
	/// <summary>
	/// 参考文章实体类
	/// </summary>
	public class ReferenceArticle
	{
		public int ReferenceArticleId { get; set; }
		public int ArticleId { get; set; }
		public int RATId { get; set; }
		public string RAName { get; set; }
		public string RAUrl { get; set; }
		public string RAAuthor { get; set; }
		public string RAOther { get; set; }
	}
}
