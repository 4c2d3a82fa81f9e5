/*
 * Maps public.lg3_events, one event per row with a device identifier, an event date, an event type
 * id and a required comment.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.lg3_events")]
	public class lg3_events
	{
		/// <summary>
		/// The application assigns id_lg3_event; the database does not generate it.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_lg3_event { get; set; }
		[Required]
		[StringLength(8000)]
		public string device_identifier { get; set; }
		public System.DateTime date_event { get; set; }
		public int id_event_type { get; set; }
		[Required]
		[StringLength(8000)]
		public string event_comment { get; set; }
		public System.DateTime date_modif { get; set; }
	}
}
