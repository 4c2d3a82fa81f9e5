/*
 * Maps public.mapping_batches, a batch that belongs to one chamber and may belong to one mapping
 * report, with required details text and a status.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.mapping_batches")]
	public class mapping_batches
	{
		[Key]
		public System.Guid guid_mapping_batch { get; set; }
		public System.Guid guid_chamber { get; set; }
		/// <summary>
		/// guid_mapping_report is nullable, so a batch can exist without a report.
		/// </summary>
		public Nullable<System.Guid> guid_mapping_report { get; set; }
		[Required]
		[StringLength(8000)]
		public string details { get; set; }
		public short status { get; set; }
		/// <summary>
		/// Here crc is non-nullable, so it is 0 when unset.
		/// </summary>
		public short crc { get; set; }
	
	    public virtual chambers chambers { get; set; }
	    public virtual mapping_reports mapping_reports { get; set; }
	}
}
