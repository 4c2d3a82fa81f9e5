/*
 * Pairs a device's port name with its factory parameters. ToString prints the port, product code
 * and serial number on separate lines under a header.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class Lg3Device
    {
        public FactoryParameters Parameters { get; set; } = new FactoryParameters();

        public string Port { get; set; }

        public string ToString()
        {
            Lg3Device device = this;

            // Needs Parameters to be non-null; it starts as a new FactoryParameters.
            return "--   Device    --" + Environment.NewLine +
                   "Port : " + device.Port + Environment.NewLine +
                   "Product code : " + device.Parameters.ProductCode.ToString() + Environment.NewLine +
                   "Serial number : " + device.Parameters.SerialNumber.ToString();
        }
    }
}
