/*
 * Maps public.history_groups, a group snapshot with its own key. It stores the group name and its
 * channel, relay, manager and technician lists as required JSON text, plus an alert mask and a
 * modification date.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.history_groups")]
	public class history_groups
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int key_history_group { get; set; }
		/// <summary>
		/// id_group has no navigation property here, so the entity does not load the live groups
		/// row.
		/// </summary>
		public int id_group { get; set; }
		[Required]
		[StringLength(8000)]
		public string group_name { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_channel_list { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_relay_list { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_manager_list { get; set; }
		[Required]
		[StringLength(8000)]
		public string json_technician_list { get; set; }
		public long alert_mask { get; set; }
		public Nullable<System.DateTime> date_modif { get; set; }
		public Nullable<short> crc { get; set; }
	}
}
