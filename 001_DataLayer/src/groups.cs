/*
 * Maps public.groups, a named group with mail notification flags and a mail alerts mask. It is the
 * parent of six collections: global watching rows, channel links, pictures, relay links, object
 * positions and user assignments.
 */
namespace DataLayer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.groups")]
	public class groups
	{
		public groups()
		{
			// Every collection starts as an empty HashSet, so code can add children to a newly
			// created group without null checks.
			this.global_watching = new HashSet<global_watching>();
			this.groups_channels = new HashSet<groups_channels>();
			this.groups_pictures = new HashSet<groups_pictures>();
			this.groups_relays = new HashSet<groups_relays>();
			this.objects_positions = new HashSet<objects_positions>();
			this.users_assignments = new HashSet<users_assignments>();
		}
	
		/// <summary>
		/// The application assigns id_group; the database does not generate it.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_group { get; set; }
		
		[StringLength(32)]
		public string name { get; set; }
		/// <summary>
		/// These flags are nullable, so a group can leave each mail option unset instead of false.
		/// </summary>
		public Nullable<bool> mail_to_managers { get; set; }
		public Nullable<bool> mail_to_technicians { get; set; }
		public Nullable<long> mail_alerts_mask { get; set; }
		public Nullable<bool> mail_on_alarm_end { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual ICollection<global_watching> global_watching { get; set; }
	    public virtual ICollection<groups_channels> groups_channels { get; set; }
	    public virtual ICollection<groups_pictures> groups_pictures { get; set; }
	    public virtual ICollection<groups_relays> groups_relays { get; set; }
	    public virtual ICollection<objects_positions> objects_positions { get; set; }
	    public virtual ICollection<users_assignments> users_assignments { get; set; }
	}
}
