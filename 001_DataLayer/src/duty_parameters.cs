/*
 * Maps public.duty_parameters, a named parameter set with an event mask and two channels_on_duty
 * references, and exposes the duties that point back to it.
 */
namespace DataLayer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.duty_parameters")]
	public class duty_parameters
	{
		public duty_parameters()
		{
			// Starting with an empty HashSet lets code add duties to a newly created instance
			// without a null check.
			this.duties = new HashSet<duties>();
		}
	
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_duty_parameter { get; set; }
		public Nullable<int> id_channel_on_duty_min { get; set; }
		public Nullable<int> id_channel_on_duty_max { get; set; }
		
		[StringLength(32)]
		public string name { get; set; }
		public Nullable<long> event_mask { get; set; }
		public Nullable<short> crc { get; set; }
	
	    /// <summary>
	    /// Both navigations have the type channels_on_duty, one beside each of the min and max ids
	    /// above.
	    /// </summary>
	    public virtual channels_on_duty channels_on_duty { get; set; }
	    public virtual channels_on_duty channels_on_duty1 { get; set; }
	    public virtual ICollection<duties> duties { get; set; }
	}
}
