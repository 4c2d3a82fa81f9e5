/*
 * Describes a NanoSpy measure message through binary wrapper fields. It holds modem and relay
 * serials, a device serial, the model, a timestamp, a status, the battery level, three firmware
 * bytes, a channel count and a list of measures.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Interfaces
{
    public interface INanoSpyMeasurePayload
    {
        BinDeviceSerial ModemSerial { get; }
        BinDeviceSerial RelaySerial { get; }
        BinNanoSpySerial SerialNumber { get; }
        BinEnumByte<EnumNanoSpyModel> Model { get; }
        BinTimestamp TimeStamp { get; }
        BinNanoSpyStatus State { get; }
        BinByte BatteryLevel { get; }
        BinByte FirmwareHi { get; }
        BinByte FirmwareLo { get; }
        BinByte FirmwareRevision { get; }
        BinByte NbChannel { get; }
        BinList<BinNanoSpyMeasure> Measures { get; }
    }
}
