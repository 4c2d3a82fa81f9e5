/*
 * A named group that also links to its parent group.
 */
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Models.ObjeniousApi
{
    public class Group : IdAndLink, IIdAndName
    {
        public string Name { get; set; }

        public IdAndLink Parent { get; set; }
    }
}
