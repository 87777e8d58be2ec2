/*
 * A plain record of one collect source. Its ACSId is the value that articles store in their own
 * ACSId.
 */
namespace Innovation.Model
{
	/// <summary>
	/// 文章收集来源实体类
	/// </summary>
	public class ArticleCollectSource
	{
		public int ACSId { get; set; }
		public string ACSName { get; set; }
		public string ACSUrl { get; set; }
	}
}
