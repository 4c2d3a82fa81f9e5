namespace PeldeLin.Common.Models.ObjeniousApi
{
    /// <summary>
    /// Id here is a ulong, unlike the int Id of IdAndLink used by Device.
    /// </summary>
    public class DeviceCreated
    {
        /// <summary>
        /// L'identifiant objenious du device nouvellement ajouté
        /// </summary>
        public ulong Id { get; set; }

        public string Link { get; set; }

        /// <summary>
        /// Le nom du device
        /// </summary>
        public string Label { get; set; }

        public string Status { get; set; }
        public bool Enabled { get; set; }
        public bool Recycled { get; set; }
    }
}
