/*
 * Plain data holder for one weighted link between two author IDs, carrying a relation-type ID and
 * a domain string.
 */
namespace Innovation.Model
{
	/// <summary>
	/// IMS作者间关联实体类
	/// </summary>
	public class IMSAuthorsLinked
	{
		public int IMSAuthorsLinkedID { get; set; }
		public int IMSAuthorOneId { get; set; }
		public int IMSAuthorTwoId { get; set; }
		public int IMSAuthorRelationID { get; set; }
		public double IMSAuthorsLinkedWeight { get; set; }
		public string IMSAuthorsDomain { get; set; }
	}
}
