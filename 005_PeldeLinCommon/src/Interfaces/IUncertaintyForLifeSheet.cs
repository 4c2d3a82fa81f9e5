/*
 * Mutable uncertainty entry: a name, a value kept as a string, and a law given as IdAndName.
 */
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Interfaces
{
    public interface IUncertaintyForLifeSheet
    {
        string Name { get; set; }
        string Value { get; set; }
        IdAndName Law { get; set; }
    }
}
