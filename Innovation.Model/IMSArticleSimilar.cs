/*
 * Pairs two article ids, in One and Two positions, with a double weight and a keyword string.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS智能文章相似实体类
	/// </summary>
	public class IMSArticleSimilar
	{
		public int IMSArticleSimilarID { get; set; }
		public int IMSArticleOneId { get; set; }
		public int IMSArticleTwoId { get; set; }
		public double IMSArticleSimilarWeighing { get; set; }
		public string IMSArticleSimilarKeyword { get; set; }
	}
}
