/*
 * Maps public.language_files, one file per module and language. It records certification, a
 * creation date, a data_oid and an md5_hashkey whose 32-character limit matches an MD5 digest
 * written in hex.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.language_files")]
	public class language_files
	{
	    /// <summary>
	    /// data_oid is an unsigned 32-bit integer. It comes before the key here, but only the Key
	    /// attribute decides which property is the key.
	    /// </summary>
	    public System.UInt32 data_oid { get; set; }
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short id_language_file { get; set; }
		/// <summary>
		/// Both ids are required shorts that sit beside the languages and modules navigations
		/// below.
		/// </summary>
		public short id_module { get; set; }
		public short id_language { get; set; }
		public Nullable<bool> certified { get; set; }
		public Nullable<System.DateTime> date_creation { get; set; }
		
		[StringLength(32)]
		public string md5_hashkey { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual languages languages { get; set; }
	    public virtual modules modules { get; set; }
	}
}
