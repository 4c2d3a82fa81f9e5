/*
 * Maps public.groups_channels, a link row that joins one channel, found by key_channel, to one
 * group, with a navigation to each side.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.groups_channels")]
	public class groups_channels
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_group_channel { get; set; }
		/// <summary>
		/// Both ids are non-nullable, so every link must name a channel and a group.
		/// </summary>
		public int key_channel { get; set; }
		public int id_group { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual channels channels { get; set; }
	    public virtual groups groups { get; set; }
	}
}
