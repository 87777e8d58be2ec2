/*
 * Weights one author, by IMSAuthorID, against one knowledge node given by tree name, serial and
 * node name.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS作者知识节点实体类
	/// </summary>
	public class IMSAuthorKnowNode
	{
		public int IMSAuthorKnowNodeID { get; set; }
		public int IMSAuthorID { get; set; }
		public string IMSKnowTreeName { get; set; }
		public string IMSKnowNodeSerial { get; set; }
		public string IMSKnowNodeName { get; set; }
		public double IMSKnowNodeWeight { get; set; }
	}
}
