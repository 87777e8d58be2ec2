/*
 * Plain data holder pairing an RATId with its name RATName.
 */
namespace Innovation.Model
{
	/// <summary>
	/// 参考文章类型实体类
	/// </summary>
	public class ReferenceArticleType
	{
		public int RATId { get; set; }
		public string RATName { get; set; }
	}
}
