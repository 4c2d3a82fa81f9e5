/*
 * Request for data from one channel of a device between two dates, with the device given by
 * prefixed serial. The payload constructor creates default fields, registers them and reads the
 * payload. The two value constructors wrap the given DateTime values and register the same four
 * fields.
 */
using System;

using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class ReadSirFile : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinByte Channel { get; set; }
        public BinDateTime StartDate { get; set; }
        public BinDateTime EndDate { get; set; }

        public ReadSirFile(byte[] payload) : base()
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            Channel = new BinByte();
            StartDate = new BinDateTime();
            EndDate = new BinDateTime();

            // The start date is registered before the end date. Nothing here checks that the start
            // precedes the end or that the channel is in range.
            Register(DeviceSerialWithPrefix, Channel, StartDate, EndDate);
            Read(payload);
        }

        public ReadSirFile(short cmdId, String serialWithPrefix, byte channel,
             DateTime startDate, DateTime endDate) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefix);
            Channel = new BinByte(channel);
            // Both dates pass straight into BinDateTime with no conversion in this class.
            StartDate = new BinDateTime(startDate);
            EndDate = new BinDateTime(endDate);

            Register(DeviceSerialWithPrefix, Channel, StartDate, EndDate);
        }

        public ReadSirFile(short cmdId, byte prefix, String serialWithoutPrefix,
            byte channel, DateTime startDate, DateTime endDate) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(prefix, serialWithoutPrefix);
            Channel = new BinByte(channel);
            StartDate = new BinDateTime(startDate);
            EndDate = new BinDateTime(endDate);

            Register(DeviceSerialWithPrefix, Channel, StartDate, EndDate);
        }

    }
}
