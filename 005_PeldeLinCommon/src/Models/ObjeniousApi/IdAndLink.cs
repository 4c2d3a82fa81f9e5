/*
 * Base shape that pairs an integer id with a link string.
 */
namespace PeldeLin.Common.Models.ObjeniousApi
{
    public class IdAndLink
    {
        public int Id { get; set; }
        public string Link { get; set; }
    }
}
