/*
 * Plain data holder for a classification entry: its ID, code, name and the integer ID of its
 * parent entry.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS图书馆分类实体类
	/// </summary>
	public class IMSLibrayClassification
	{
		public int IMSLibrayClassificationID { get; set; }
		public string IMSLibrayClassificationCode { get; set; }
		public string IMSLibrayClassificationName { get; set; }
		public int IMSLibrayClassificationParent { get; set; }
	}
}
