namespace PeldeLin.Common.Models
{
	public class IdAndName
	{
		public int Id { get; set; }
		public string Name { get; set; }

		public IdAndName() { }

		public IdAndName(int id, string name)
		{
			Id = id;
			Name = name;
		}
	}
}
