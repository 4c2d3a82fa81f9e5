/*
 * Maps public.licence_actions, a short-keyed value of up to 256 characters with an optional crc.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.licence_actions")]
	public class licence_actions
	{
		/// <summary>
		/// The application assigns the key; the database does not generate it.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short id_licence_action { get; set; }
		
		[StringLength(256)]
		public string value { get; set; }
		public Nullable<short> crc { get; set; }
	}
}
