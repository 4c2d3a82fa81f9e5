/*
 * Maps public.lg3_firmwares, one firmware per product code, holding a version string and its data
 * as text.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.lg3_firmwares")]
	public class lg3_firmwares
	{
		/// <summary>
		/// Because product_code is the key, the table holds at most one row per product code.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short product_code { get; set; }
		[Required]
		[StringLength(8000)]
		public string version { get; set; }
		[Required]
		[StringLength(8000)]
		public string data { get; set; }
		public System.DateTime date_modif { get; set; }
	}
}
