using System.Collections.Generic;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Models.OrangeApi
{
    /// <summary>
    ///     Name correspond à la valeur label sur la console. On y affecte pour le moment le serial du device.
    /// </summary>
    public class NewDevice
    {

        /// <summary>
        /// Leaves every member null, including Group and Interfaces.
        /// </summary>
        public NewDevice()
        {

        }

        public NewDevice(string serial, string groupId, string connectivityPlan, string appKey)
        {
            // The identifier is built from DeviceUtils.SerialToDeviceEui, while Name keeps the raw
            // serial.
            Id = "urn:lo:nsid:lora:" + DeviceUtils.SerialToDeviceEui(serial);
            Name = serial;
            // Only the group Id is set; the other Group fields stay null.
            Group = new Group()
            {
                Id = groupId
            };
            Interfaces = new List<Interface>() { new Interface(serial, connectivityPlan, appKey)};
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public Group Group { get; set; }
        
        public List<Interface> Interfaces { get; set; }
    }

    
}
