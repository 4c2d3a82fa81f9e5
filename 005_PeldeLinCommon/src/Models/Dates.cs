/*
 * Serialisable pair of start and end dates, with no check that the start comes before the end.
 */
using System;

namespace PeldeLin.Common.Models
{
	[Serializable]
	public class Dates
	{
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
	}
}
