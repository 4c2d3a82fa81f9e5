/*
 * Two IdAndName extensions: one adds a password and a reason for ICriticalAction, the other a
 * nested IdAndName unit.
 */
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Models
{
	public class IdAndNameCriticalAction : IdAndName, ICriticalAction
	{
		public string Password { get; set; }
		public string Reason { get; set; }
	}
	public class IdAndNameAndUnit : IdAndName
	{
		public IdAndName Unit { get; set; }
	}
}
