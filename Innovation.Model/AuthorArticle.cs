/*
 * One link row joining an Article and an Author by their ids.
 */
namespace Innovation.Model
{
	/// <summary>
	/// 作者文章对应实体类
	/// </summary>
	public class AuthorArticle
	{
		public int AuthorArticleID { get; set; }
		public int ArticleId { get; set; }
		public int AuthorId { get; set; }
		public short Error { get; set; }
	}
}
