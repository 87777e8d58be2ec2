/*
 * Places one article, by ArticleId, on a knowledge node named by tree, serial and node name, with
 * a rank and a double weight.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS智能文章对应分类关系实体类
	/// </summary>
	public class IMSArticleClassification
	{
		public int IMSArticleClassificationID { get; set; }
		public int ArticleId { get; set; }
		public string IMSKnowTreeName { get; set; }
		public string IMSKnowNodeSerial { get; set; }
		public string IMSKnowNodeName { get; set; }
		public int IMSSorted { get; set; }
		public double IMSArticleWeight { get; set; }
	}
}
