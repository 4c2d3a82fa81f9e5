/*
 * Maps public.mapping_kits, a kit with a designation and a data source code. It exposes the
 * sensors whose guid_mapping_kit refers to it.
 */
namespace DataLayer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.mapping_kits")]
	public class mapping_kits
	{
		public mapping_kits()
		{
			// An empty HashSet lets sensors be added to a new kit without a null check.
			this.mapping_kit_sensors = new HashSet<mapping_kit_sensors>();
		}
	
		[Key]
		public System.Guid guid_mapping_kit { get; set; }
		[Required]
		[StringLength(8000)]
		public string designation { get; set; }
		public System.DateTime date_modif { get; set; }
		public int data_source { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual ICollection<mapping_kit_sensors> mapping_kit_sensors { get; set; }
	}
}
