/*
 * Maps public.modems, a modem with a comment of up to 64 characters and an optional activity rate,
 * and exposes the devices linked to it.
 */
namespace DataLayer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.modems")]
	public class modems
	{
		public modems()
		{
			// The devices collection starts empty, so a new modem never has a null collection.
			this.devices = new HashSet<devices>();
		}
	
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_modem { get; set; }
		
		[StringLength(64)]
		public string comment { get; set; }
		/// <summary>
		/// activity_rate is a single-precision float, so it keeps about seven significant digits.
		/// </summary>
		public Nullable<float> activity_rate { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual ICollection<devices> devices { get; set; }
	}
}
