/*
 * An id with an optional date; the derived class adds a short type id.
 */
using System;

namespace PeldeLin.Common.Models
{
	public class IdAndDateAndTypeId : IdAndDate
	{
		public short TypeId { get; set; }
	}
    public class IdAndDate
    {
        public int Id { get; set; }
        public DateTime? Date { get; set; }
    }
}
