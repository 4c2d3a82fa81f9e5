/*
 * Maps public.groups_pictures, a named picture that may belong to a group.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.groups_pictures")]
	public class groups_pictures
	{
		/// <summary>
		/// The key is a short, so ids top out at 32767.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short id_group_picture { get; set; }
		/// <summary>
		/// id_group is nullable, so a picture can exist without a group.
		/// </summary>
		public Nullable<int> id_group { get; set; }
		public uint pictureOid { get; set; }
		
		[StringLength(32)]
		public string name { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual groups groups { get; set; }
	}
}
