/*
 * Maps public.lg3_network_structure, one row per device identifier that gives its end point,
 * parent and children as required strings.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.lg3_network_structure")]
	public class lg3_network_structure
	{
		/// <summary>
		/// With the string itself as the key, each device identifier can appear in only one row.
		/// </summary>
		[Key]
		[StringLength(8000)]
		public string device_identifier { get; set; }
		[Required]
		[StringLength(8000)]
		public string end_point { get; set; }
		[Required]
		[StringLength(8000)]
		public string parent { get; set; }
		[Required]
		[StringLength(8000)]
		public string children { get; set; }
		public System.DateTime date_modif { get; set; }
	}
}
