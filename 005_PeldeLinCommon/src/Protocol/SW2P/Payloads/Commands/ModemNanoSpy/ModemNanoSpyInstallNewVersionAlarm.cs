/*
 * Carries one device serial held as a BinDeviceSerial, either parsed from a received payload or
 * built from a command id and a serial string. The setter is private, so the serial cannot be
 * replaced after construction.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class ModemNanoSpyInstallNewVersionAlarm : AbstractCommand
    {
        public BinDeviceSerial Serial { get; private set; }

        public ModemNanoSpyInstallNewVersionAlarm(Byte[] payload)
        {
            Serial = new BinDeviceSerial();

            Register(Serial);
            Read(payload);
        }

        public ModemNanoSpyInstallNewVersionAlarm(short cmdId, string serial)
            : base(cmdId)
        {
            Serial = new BinDeviceSerial(serial);

            Register(Serial);
        }
    }
}
