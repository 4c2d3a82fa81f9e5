/*
 * Maps public.lg3_actions, one command per row. It records the device identifier, send date,
 * command id and type, JSON command, module id, user key, status and modification date.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.lg3_actions")]
	public class lg3_actions
	{
		/// <summary>
		/// Unlike the integer keys that set DatabaseGeneratedOption.None, this Guid key has no such
		/// attribute, so the framework's default for Guid keys decides how values are generated.
		/// </summary>
		[Key]
		public System.Guid guid_lg3_action { get; set; }
		[Required]
		[StringLength(8000)]
		public string device_identifier { get; set; }
		public System.DateTime date_sent { get; set; }
		public int command_id { get; set; }
		public short command_type { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_command { get; set; }
		public short module_id { get; set; }
		public int key_user { get; set; }
		public System.DateTime date_modif { get; set; }
		public short status { get; set; }
	}
}
