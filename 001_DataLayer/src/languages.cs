/*
 * Maps public.languages, a language with short and long names and two flags, certified and
 * application_language. It exposes the language files and users that reference it.
 */
namespace DataLayer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.languages")]
	public class languages
	{
		public languages()
		{
			// Both collections start empty, so a new language can take files and users without
			// null checks.
			this.language_files = new HashSet<language_files>();
			this.users = new HashSet<users>();
		}
	
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short id_language { get; set; }
		
		/// <summary>
		/// The name has an 8000-character limit, unlike the 32-character names used in groups and
		/// duty_parameters.
		/// </summary>
		[StringLength(8000)]
		public string name { get; set; }
		
		[StringLength(8000)]
		public string long_name { get; set; }
		public Nullable<bool> certified { get; set; }
		public Nullable<bool> application_language { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual ICollection<language_files> language_files { get; set; }
	    public virtual ICollection<users> users { get; set; }
	}
}
