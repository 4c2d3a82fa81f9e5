/*
 * Maps public.lg3_templates, a named template that holds a command type and a JSON command under a
 * Guid key.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.lg3_templates")]
	public class lg3_templates
	{
		[Key]
		public System.Guid guid_lg3_template { get; set; }
		[Required]
		[StringLength(8000)]
		public string name { get; set; }
		/// <summary>
		/// These two columns have the same type and length as the command fields in lg3_configs.
		/// </summary>
		[Required]
		[StringLength(8000)]
		public string command_type { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_command { get; set; }
		public System.DateTime date_modif { get; set; }
	}
}
