/*
 * Adds the raw byte payload of an item to the members of IDated.
 */
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.DataArchive.Models
{
    public interface IDateAndItemBytes : IDated
    {
        byte[] ItemBytes { get; }
    }
}
