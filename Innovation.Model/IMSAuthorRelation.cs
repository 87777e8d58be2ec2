/*
 * Plain data holder pairing an integer relation-type ID with its name.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS作者关系类型实体类
	/// </summary>
	public class IMSAuthorRelation
	{
		public int IMSAuthorRelationID { get; set; }
		public string IMSAuthorRelationName { get; set; }
	}
}
