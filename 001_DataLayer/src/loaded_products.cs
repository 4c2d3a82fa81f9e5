/*
 * Maps public.loaded_products, one row per loaded product with a product id, serial number,
 * status, total and date.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.loaded_products")]
	public class loaded_products
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short id_loaded_product { get; set; }
		public Nullable<short> id_product { get; set; }
		
		[StringLength(32)]
		public string serial_number { get; set; }
		public Nullable<short> status { get; set; }
		
		/// <summary>
		/// total is text of at most 32 characters, not a number, so it has to be parsed before any
		/// arithmetic.
		/// </summary>
		[StringLength(32)]
		public string total { get; set; }
		public Nullable<System.DateTime> date { get; set; }
		public Nullable<short> crc { get; set; }
	}
}
