/*
 * A named profile with an icon, built on the id-and-link base.
 */
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Models.ObjeniousApi
{
    public class Profile : IdAndLink, IIdAndName
    {
        public string Name { get; set; }
        public string Icon { get; set; }
    }
}
