/*
 * Maps public.licence_parameters, a name and value pair where the name is at most 4 characters and
 * the value at most 8000.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.licence_parameters")]
	public class licence_parameters
	{
		/// <summary>
		/// The application assigns the key; the database does not generate it.
		/// </summary>
		[Key]
		[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
		public short id_licence_parameter { get; set; }
		
		[StringLength(4)]
		public string name { get; set; }
		
		[StringLength(8000)]
		public string value { get; set; }
		public Nullable<short> crc { get; set; }
	}
}
