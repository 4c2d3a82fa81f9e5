/*
 * Command adding a device reached by radio through a modem: the device's prefixed serial, the
 * modem's prefixed serial and a type byte. Besides parsing, it can be built from combined
 * serial-with-prefix strings or from separate prefix bytes and bare serials. Both building paths
 * register the same three fields in the same order, so the choice of constructor does not change
 * the wire layout.
 */
using System;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class NewSpyRf : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinDeviceSerialWithPrefix ModemSerialWithPrefix { get; set; }
        public BinByte Type { get; set; }

        public NewSpyRf(byte[] payload)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix();
            Type = new BinByte();
            
            Register(DeviceSerialWithPrefix);
            Register(ModemSerialWithPrefix);
            Register(Type);
            
            Read(payload);
        }
        public NewSpyRf(short cmdId, string serialWithPrefix, string serialModemWithPrefix, byte type) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefix);
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix(serialModemWithPrefix);
            Type = new BinByte(type);
            
            Register(DeviceSerialWithPrefix);
            Register(ModemSerialWithPrefix);
            Register(Type);

        }
        /// <summary>
        /// Takes each prefix as its own byte plus the serial without it, passing each pair to the
        /// two-argument BinDeviceSerialWithPrefix constructor.
        /// </summary>
        public NewSpyRf(short cmdId, byte prefix, string serialWithoutPrefix, byte modemPrefix, string serialModemWithoutPrefix, byte type) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(prefix,serialWithoutPrefix);
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix(modemPrefix,serialModemWithoutPrefix);
            Type = new BinByte(type);

            Register(DeviceSerialWithPrefix);
            Register(ModemSerialWithPrefix);
            Register(Type);

        }
    }
}
