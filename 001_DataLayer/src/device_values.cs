/*
 * Maps rows of public.device_values to an entity holding one text value with an optional status,
 * two optional timestamps and an optional crc.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.device_values")]
	public class device_values
	{
		/// <summary>
		/// The database never generates this key, so callers must set id_device_value before
		/// inserting.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_device_value { get; set; }
		
		[StringLength(8000)]
		public string value { get; set; }
		public Nullable<short> status { get; set; }
		public Nullable<System.DateTime> get_date_config { get; set; }
		public Nullable<System.DateTime> date_modif { get; set; }
		public Nullable<short> crc { get; set; }
	}
}
