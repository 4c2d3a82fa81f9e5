/*
 * A group described by string ids for itself and its parent, its path, its path node and a
 * description.
 */
namespace PeldeLin.Common.Models.OrangeApi
{
    public class Group
    {
        public string Id { get; set; }
        public string Path { get; set; }
        public string PathNode { get; set; }
        public string ParentId { get; set; }

        public string Description { get; set; }
    }
}
