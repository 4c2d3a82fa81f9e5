/*
 * Maps public.groups_relays, a row that links one device to one group and carries an optional
 * 64-bit alerts mask.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.groups_relays")]
	public class groups_relays
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_group_relay { get; set; }
		/// <summary>
		/// Both ids are non-nullable, so every row must name a device and a group.
		/// </summary>
		public int id_device { get; set; }
		public int id_group { get; set; }
		public Nullable<long> alerts_mask { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual devices devices { get; set; }
	    public virtual groups groups { get; set; }
	}
}
