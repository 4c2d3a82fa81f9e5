/*
 * Maps public.history_lg3_configs, which has the same columns as lg3_configs: a device identifier,
 * a config date, a command type and a JSON command, each required.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.history_lg3_configs")]
	public class history_lg3_configs
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_lg3_config { get; set; }
		[Required]
		[StringLength(8000)]
		public string device_identifier { get; set; }
		/// <summary>
		/// A non-nullable DateTime is DateTime.MinValue if the caller never sets it.
		/// </summary>
		public System.DateTime date_config { get; set; }
		[Required]
		[StringLength(8000)]
		public string command_type { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_command { get; set; }
		public System.DateTime date_modif { get; set; }
	}
}
