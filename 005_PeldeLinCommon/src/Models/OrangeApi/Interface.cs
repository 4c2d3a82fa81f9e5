/*
 * Builds the interface section of a new device. Interface fixes the connector to "lora" and
 * enables it, then passes the serial, connectivity plan and key to Definition, which derives the
 * remaining fields.
 */
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Models.OrangeApi
{
    public class Interface
    {
        public string Connector { get; set; }
        public bool Enabled { get; set; }

        public Definition Definition { get; set; }

        public Interface(string serial, string connectivityPlan, string appKey)
        {
            Connector = "lora";
            Enabled = true;
            Definition = new Definition(serial, connectivityPlan, appKey);
        }
    }

    public class Definition
    {
        public string DevEUI { get; set; }
        public string AppEUI { get; set; }
        public string AppKey { get; set; }

        public string Profile { get; set; }

        public string ActivationType { get; set; }
        public string CustomConnectivityPlan { get; set; }

        public Definition(string serial, string connectivityPlan, string appKey)
        {
            // DevEUI is a fixed prefix followed by the serial, so the length of the serial sets
            // the length of the EUI.
            DevEUI = "C83B45" + serial;
            AppEUI = DeviceUtils.DefaultLoRaAppEui;
            // A null appKey falls back to the default key from DeviceUtils.
            AppKey = appKey ?? DeviceUtils.DefaultLoRaAppKey;
            Profile = "MIVOVEX";
            ActivationType = "OTAA";
            CustomConnectivityPlan = connectivityPlan;
        }
    }
}
