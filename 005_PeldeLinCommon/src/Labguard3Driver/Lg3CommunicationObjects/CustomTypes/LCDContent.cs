/*
 * Describes what a device screen shows: indicator flags, battery and signal levels, channel, name,
 * unit and a value. The defaults switch on all eleven flags and fill the text fields. The default
 * value 999.99 encodes as Value 99999 with Point 2, so its Point and Sign set it apart from
 * Lg3Float's NaN encoding.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class LCDContent : ICustomType
    {
        public BatteryLevel BatteryLevel { get; set; } = BatteryLevel.LEVEL_5;

        public byte Channel { get; set; }

        public bool Certificate { get; set; } = true;

        public bool Cycle { get; set; } = true;

        public bool Down { get; set; } = true;

        public bool Ethernet { get; set; } = true;

        public bool MainSupply { get; set; } = true;

        public bool MemoryFull { get; set; } = true;

        public string Name { get; set; } = "1234567890";

        public bool Pause { get; set; } = true;

        public bool Play { get; set; } = true;

        public bool Probe { get; set; } = true;

        public byte Rssi { get; set; } = 4;

        public string Unit { get; set; } = "°C";

        public bool Up { get; set; } = true;

        public bool Usb { get => usb; set => usb = value; }
        private bool usb = true;

        public Lg3Float Value { get; set; } = new Lg3Float(999.99f);
    }
}
