/*
 * Holds one author row as settable properties with no validation.
 */
namespace Innovation.Model
{
	/// <summary>
	/// 作者实体类
	/// </summary>
	public class Author
	{
		/// <summary>
		/// The key passed as authorId to Get_Author and to the child lookups of IAuthorDal and
		/// IAuthorArticleDal.
		/// </summary>
		public int AuthorId { get; set; }
		public string AuthorName { get; set; }
		public string Alias { get; set; }
		public string AuthorWorkPlace { get; set; }
		public string IMSAuthorPost { get; set; }
		public string IMSAuthorPosition { get; set; }
		public string IMSAuthorAdress { get; set; }
		public string IMSAuthorTel { get; set; }
		public string IMSAuthorFac { get; set; }
		public string IMSAuthorEmail { get; set; }
		public string IMSAuthorPhoto { get; set; }
		public string IMSAuthorBlog { get; set; }
		public string IMSAuthorResearchField { get; set; }
		public string IMSAuthorResume { get; set; }
	}
}
