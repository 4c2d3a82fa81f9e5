/*
 * Maps public.dirty_crcs, a table whose only column is its string key of at most 32 characters.
 */
namespace DataLayer
{
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.dirty_crcs")]
	public class dirty_crcs
	{
		[Key]
		[StringLength(32)]
		public string id_dirty_crc { get; set; }
	}
}
