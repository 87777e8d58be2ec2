/*
 * Plain data holder tying a department name to an institution ID.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS机构部门实体类
	/// </summary>
	public class IMSInstitutionDepart
	{
		public int IMSInstitutionDepartID { get; set; }
		public int IMSInstitutionID { get; set; }
		public string InstitutionDepartName { get; set; }
	}
}
