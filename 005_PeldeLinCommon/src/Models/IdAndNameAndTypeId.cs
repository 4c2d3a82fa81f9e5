/*
 * Adds an integer TypeId to the id and name pair.
 */
namespace PeldeLin.Common.Models
{
    public class IdAndNameAndTypeId : IdAndName
    {
        public int TypeId { get; set; }
    }
}
