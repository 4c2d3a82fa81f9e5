namespace PeldeLin.Common.Models
{
	public class IdStringAndName
	{
		public string Id { get; set; }
		public string Name { get; set; }
	}
}
