/*
 * Maps a row of public.duties, which links one duty to a duty parameter set, a team, a planning
 * and an alt config through nullable ids, and adds a description, two message texts, an alert
 * minimum length and a subject.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.duties")]
	public class duties
	{
		/// <summary>
		/// The application assigns id_duty; the database does not generate it.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public int id_duty { get; set; }
		/// <summary>
		/// Each of these ids is nullable, so a duty may leave any of the four references empty.
		/// </summary>
		public Nullable<int> id_duty_parameter { get; set; }
		public Nullable<int> id_team { get; set; }
		public Nullable<int> id_planning { get; set; }
		public Nullable<short> id_alt_config { get; set; }
		
		[StringLength(64)]
		public string description { get; set; }
		
		[StringLength(512)]
		public string long_message { get; set; }
		
		[StringLength(256)]
		public string short_message { get; set; }
		public Nullable<short> alert_min_length { get; set; }
		
		[StringLength(8000)]
		public string subject { get; set; }
		public Nullable<short> crc { get; set; }
	
	    /// <summary>
	    /// Virtual navigation properties let Entity Framework load the related rows lazily when
	    /// proxies are enabled.
	    /// </summary>
	    public virtual alt_configs alt_configs { get; set; }
	    public virtual duty_parameters duty_parameters { get; set; }
	    public virtual plannings plannings { get; set; }
	    public virtual teams teams { get; set; }
	}
}
