/*
 * Ties one author to one institution and department, each given by its integer id.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS作者所属机构实体类
	/// </summary>
	public class IMSAuthorInstitution
	{
		public int IMSAuthorInstitutionID { get; set; }
		public int IMSAuthorID { get; set; }
		public int IMSInstitutionID { get; set; }
		public int IMSInstitutionDepartID { get; set; }
	}
}
