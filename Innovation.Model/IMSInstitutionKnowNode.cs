/*
 * Plain data holder tying an institution ID to one knowledge node, given by tree name, serial and
 * name, with a double weight.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS机构知识节点实体类
	/// </summary>
	public class IMSInstitutionKnowNode
	{
		public int IMSInstitutionKnowNodeID { get; set; }
		public int IMSInstitutionId { get; set; }
		public string IMSKnowTreeName { get; set; }
		public string IMSKnowNodeSerial { get; set; }
		public string IMSKnowNodeName { get; set; }
		public double IMSKnowNodeWeight { get; set; }
	}
}
