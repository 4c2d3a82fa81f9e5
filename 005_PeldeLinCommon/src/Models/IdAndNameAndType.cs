/*
 * Extends IdAndName with a nested IdAndName for the type.
 */
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Models
{
	public class IdAndNameAndType : IdAndName
    {
		public IdAndName Type { get; set; }
	}
}
