/*
 * Device id and type id, plus a nullable radio-pause end date and a nullable date of the last
 * message.
 */
using System;
namespace PeldeLin.Common.Models
{
	public class DeviceForComDefault
	{
		public int Id { get; set; }
		public short TypeId { get; set; }
		public DateTime? PauseRadioEndDate { get; set; }
		public DateTime? DateLastMessage { get; set; }
	}
}
