/*
 * Maps public.global_watching, where each row ties together one group, one role and one user, with
 * a navigation to each.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.global_watching")]
	public class global_watching
	{
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_global_watching { get; set; }
		/// <summary>
		/// These three keys are non-nullable, so every row must name a group, a role and a user.
		/// </summary>
		public int id_group { get; set; }
		public short id_role { get; set; }
		public int key_user { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual groups groups { get; set; }
	    public virtual roles roles { get; set; }
	    public virtual users users { get; set; }
	}
}
