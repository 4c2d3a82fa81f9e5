/*
 * Fields for registering a device: a label, the Deveui, Appeui and Appkey strings, and the group
 * and profile ids.
 */
namespace PeldeLin.Common.Models.ObjeniousApi
{
    public class NewDevice
    {
        public string Label { get; set; }
        public string Deveui { get; set; }
        public string Appeui { get; set; }
        public string Appkey { get; set; }
        public int Group_id { get; set; }
        public int Profile_id { get; set; }
    }
}
