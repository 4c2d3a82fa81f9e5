/*
 * Maps public.logs, one Guid-keyed entry per row with a module, an optional event code, free-text
 * data and a date.
 */
namespace DataLayer
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
	[Table("public.logs")]
	public class logs
	{
		[Key]
		public System.Guid guid_log { get; set; }
		public short id_module { get; set; }
		
		/// <summary>
		/// event is a C# keyword, so the property is named _event and Column maps it back to the
		/// event column.
		/// </summary>
		[Column("event")]
		public Nullable<short> _event { get; set; }
		
		[StringLength(8000)]
		public string data { get; set; }
		public System.DateTime date { get; set; }
		public Nullable<short> crc { get; set; }
	
	    public virtual modules modules { get; set; }
	}
}
