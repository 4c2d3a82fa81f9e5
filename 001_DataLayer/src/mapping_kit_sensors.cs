/*
 * Maps public.mapping_kit_sensors, one sensor entry in a mapping kit. Each entry has a list id and
 * optional details, and may link to an autonom_devices row and an acquisition chain id.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.mapping_kit_sensors")]
	public class mapping_kit_sensors
	{
		[Key]
		public Guid guid_mapping_kit_sensor { get; set; }
		/// <summary>
		/// int?, short? and Guid? mean the same as the Nullable&lt;...&gt; forms used in the other
		/// entities.
		/// </summary>
		public System.Guid? guid_autonom_device { get; set; }
		/// <summary>
		/// guid_mapping_kit is required and matches the key of mapping_kits, whose collection lists
		/// these rows.
		/// </summary>
		public System.Guid guid_mapping_kit { get; set; }
		public short list_id { get; set; }
		public System.DateTime date_modif { get; set; }
		public int? id_acq_chain { get; set; }
		[StringLength(8000)]
		public string details { get; set; }
		public short? crc { get; set; }
	
	    public virtual autonom_devices autonom_devices { get; set; }
	    public virtual mapping_kits mapping_kits { get; set; }
	}
}
