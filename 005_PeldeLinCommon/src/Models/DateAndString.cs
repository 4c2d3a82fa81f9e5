/*
 * Pairs a date with a text value; the constructor sets both and they stay writable.
 */
using System;

namespace PeldeLin.Common.Models
{
	public class DateAndString
	{

		public DateAndString(DateTime dateTime, string s) { DateValue = dateTime; StringValue = s; }

		public DateTime DateValue { get; set; }
		public string StringValue { get; set; }
	}
}
