/*
 * Command naming a device and a modem, each by prefixed serial. The byte[] constructor registers
 * two empty serials and then reads them from the payload. The encoding constructors accept both
 * serials either as prefixed strings or as a prefix byte plus a bare serial.
 */
using System;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class ChangeModem : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinDeviceSerialWithPrefix ModemSerialWithPrefix { get; set; }

        public ChangeModem(byte[] payload) : base()
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix();

            // The device comes first and the modem second; every constructor uses this order, so
            // swapping it would exchange the two serials.
            Register(DeviceSerialWithPrefix, ModemSerialWithPrefix);
            Read(payload);
        }

        public ChangeModem(short cmdId, String serialWithPrefix,
            String modemSerialWithPrefix) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefix);
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix(modemSerialWithPrefix);

            Register(DeviceSerialWithPrefix, ModemSerialWithPrefix);
        }


        public ChangeModem(short cmdId, byte prefix, String serialWithoutPrefix,
            byte modemPrefix, String modemSerialWithoutPrefix) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(prefix, serialWithoutPrefix);
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix(modemPrefix, modemSerialWithoutPrefix);

            Register(DeviceSerialWithPrefix, ModemSerialWithPrefix);
        }


    }
}
