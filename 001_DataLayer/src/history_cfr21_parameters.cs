/*
 * Maps public.history_cfr21_parameters, a history row that stores a cfr21 parameter id and name, a
 * JSON value, an XML text column and a modification date.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.history_cfr21_parameters")]
	public class history_cfr21_parameters
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int key_history_cfr21_parameters { get; set; }
		/// <summary>
		/// id_cfr21_parameters has no navigation property, so the entity never loads a related
		/// parameter row.
		/// </summary>
		public int id_cfr21_parameters { get; set; }
		/// <summary>
		/// By default Required rejects both null and empty strings during validation.
		/// </summary>
		[Required]
		[StringLength(8000)]
		public string cfr21_name { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_value { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_value_xml { get; set; }
		public Nullable<System.DateTime> date_modif { get; set; }
		public Nullable<short> crc { get; set; }
	}
}
