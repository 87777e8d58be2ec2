/*
 * Plain data holder for one institution: an integer ID and five settable string fields, from
 * IMSInstitutionName to IMSInstitutionTel.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS机构实体类
	/// </summary>
	public class IMSInstitution
	{
		public int IMSInstitutionID { get; set; }
		public string IMSInstitutionName { get; set; }
		public string IMSInstitutionType { get; set; }
		public string IMSInstitutionAdr { get; set; }
		public string IMSInstitutionPost { get; set; }
		public string IMSInstitutionTel { get; set; }
	}
}
