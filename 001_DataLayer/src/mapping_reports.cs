/*
 * Maps public.mapping_reports, a dated report for one chamber with required details text. It
 * exposes the batches whose nullable guid_mapping_report can point to it.
 */
namespace DataLayer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.mapping_reports")]
	public class mapping_reports
	{
		public mapping_reports()
		{
			// The collection starts empty so batches can be attached to a new report without a
			// null check.
			this.mapping_batches = new HashSet<mapping_batches>();
		}
	
		[Key]
		public System.Guid guid_mapping_report { get; set; }
		public System.Guid guid_chamber { get; set; }
		[Required]
		[StringLength(8000)]
		public string details { get; set; }
		public System.DateTime date { get; set; }
		/// <summary>
		/// crc is non-nullable here, as in mapping_batches, so it is 0 when unset.
		/// </summary>
		public short crc { get; set; }
		
	    public virtual chambers chambers { get; set; }
	    public virtual ICollection<mapping_batches> mapping_batches { get; set; }
	}
}
