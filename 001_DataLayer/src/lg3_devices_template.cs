/*
 * Maps public.lg3_devices_template, which stores an identifier and a name under a Guid key, along
 * with a modification date.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.lg3_devices_template")]
	public class lg3_devices_template
	{
		[Key]
		public System.Guid guid_lg3_dev_tpl { get; set; }
		/// <summary>
		/// Both strings are Required, so validation fails on null or empty values.
		/// </summary>
		[Required]
		[StringLength(8000)]
		public string identifier { get; set; }
		[Required]
		[StringLength(8000)]
		public string name { get; set; }
		public System.DateTime date_modif { get; set; }
	}
}
