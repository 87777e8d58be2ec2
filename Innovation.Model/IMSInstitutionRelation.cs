/*
 * Plain data holder pairing an integer institution-relation ID with its name.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS机构关系类型实体类
	/// </summary>
	public class IMSInstitutionRelation
	{
		public int IMSInstitutionRelationID { get; set; }
		public string IMSInstitutionRelationName { get; set; }
	}
}
