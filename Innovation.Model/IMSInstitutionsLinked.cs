/*
 * Plain data holder for one weighted link between two institution IDs, carrying a relation ID and
 * a domain string.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS机构间关联实体类
	/// </summary>
	public class IMSInstitutionsLinked
	{
		public int IMSInstitutionsLinkedID { get; set; }
		public int IMSInstitutionOneID { get; set; }
		public int IMSInstitutionTwoID { get; set; }
		public int IMSOrganizationRelationID { get; set; }
		public double IMSOrganizationsLinkedWeight { get; set; }
		public string IMSOrganizationsDomain { get; set; }
	}
}
