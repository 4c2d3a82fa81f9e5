/*
 * Holds firmware version numbers. Build, Major, Minor and Protocol each forward to a display twin
 * whose setter is private. Firmware joins major, minor and build into text such as "1.2.345", and
 * Protocol is not part of that string.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class FirmwareInfos : ICustomType
    {
        public ushort Build { set => BuildForDisplay = value; get => BuildForDisplay; }

        public ushort BuildForDisplay { get; private set; }

        public string Firmware
        {
            get => MajorForDisplay + "." + MinorForDisplay + "." + BuildForDisplay;
        }

        public byte Major { set => MajorForDisplay = value;  get => MajorForDisplay; }

        public byte MajorForDisplay { get; private set; }

        public byte Minor { set => MinorForDisplay = value; get => MinorForDisplay; }

        public byte MinorForDisplay { get; private set; }

        public ushort Protocol { set => ProtocolForDisplay = value; get => ProtocolForDisplay; }

        public ushort ProtocolForDisplay { get; private set; }
    }
}
