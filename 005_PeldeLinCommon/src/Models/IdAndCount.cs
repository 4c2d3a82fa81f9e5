/*
 * Pairs an integer id with a count; both default to zero.
 */
namespace PeldeLin.Common.Models
{
	public class IdAndCount
	{
		public int Id { get; set; }
		public int Count { get; set; }
	}
}
