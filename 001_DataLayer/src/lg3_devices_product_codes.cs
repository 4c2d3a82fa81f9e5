/*
 * Maps public.lg3_devices_product_codes, which pairs a device identifier string with a short
 * product code.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.lg3_devices_product_codes")]
	public class lg3_devices_product_codes
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_lg3_dev_prod_code { get; set; }
		[Required]
		[StringLength(8000)]
		public string device_identifier { get; set; }
		/// <summary>
		/// product_code has the same type as the key of lg3_firmwares, but no navigation links the
		/// two.
		/// </summary>
		public short product_code { get; set; }
		public System.DateTime date_modif { get; set; }
	}
}
