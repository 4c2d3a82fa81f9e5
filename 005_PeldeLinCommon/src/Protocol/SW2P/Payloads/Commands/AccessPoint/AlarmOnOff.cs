/*
 * Command that targets one device by prefixed serial and carries a single on/off byte. One
 * constructor decodes a payload; the other two encode it, taking the serial either with its prefix
 * already included or as a prefix byte plus a bare serial.
 */
using System;

using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class AlarmOnOff : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinByte OnOff { get; set; }

        public AlarmOnOff(byte[] payload) : base()
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            OnOff = new BinByte();

            // Fields are registered before Read so the parse has slots to fill; every constructor
            // registers the same two fields in the same order.
            Register(DeviceSerialWithPrefix, OnOff);
            Read(payload);
        }

        public AlarmOnOff(short cmdId, String serialWithPrefix, byte onOff) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefix);
            OnOff = new BinByte(onOff);

            Register(DeviceSerialWithPrefix, OnOff);
        }

        public AlarmOnOff(short cmdId, byte prefix, String serialWithoutPrefix,
            byte onOff) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(prefix, serialWithoutPrefix);
            OnOff = new BinByte(onOff);

            Register(DeviceSerialWithPrefix, OnOff);
        }
    }
}
