/*
 * Maps public.loaded_virtual_products, which pairs a virtual product id with total and current
 * values held as text.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.loaded_virtual_products")]
	public class loaded_virtual_products
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short id_loaded_virtual_product { get; set; }
		public Nullable<short> id_virtual_product { get; set; }
		
		/// <summary>
		/// total and current are strings of up to 32 characters, so comparing them as numbers
		/// requires parsing first.
		/// </summary>
		[StringLength(32)]
		public string total { get; set; }
		
		[StringLength(32)]
		public string current { get; set; }
		public Nullable<short> crc { get; set; }
	}
}
