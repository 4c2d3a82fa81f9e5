/*
 * Names an uncertainty component, with its value as text and its law as an id and name.
 */
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Models
{
	public class UncertaintyForLifeSheet : IUncertaintyForLifeSheet
	{
		public string Name { get; set; }
		public string Value { get; set; }
		public IdAndName Law { get; set; } //Normal, Rectangle, U, Triangle, T
    }
}
