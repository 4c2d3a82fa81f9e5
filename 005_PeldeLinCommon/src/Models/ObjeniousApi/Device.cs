/*
 * A device with a label, a linked group and profile, and its properties.
 */
namespace PeldeLin.Common.Models.ObjeniousApi
{
    public class Device : IdAndLink
    {
        public string Label { get; set; }
        public IdAndLink Group { get; set; }
        public IdAndLink Profile { get; set; }

        public Properties Properties { get; set; }
    }
}
