/*
 * Carries two serials in a fixed order: the NanoSpy serial first, then the relay device serial.
 * They are either parsed from a payload or built from two strings.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class ModemNanoSpyInstallNewVersionRecorder : AbstractCommand
    {
        public BinNanoSpySerial Serial { get; private set; }
        public BinDeviceSerial Relay { get; private set; }

        public ModemNanoSpyInstallNewVersionRecorder(Byte[] payload)
        {
            Serial = new BinNanoSpySerial();
            Relay = new BinDeviceSerial();

            // Both constructors register Serial before Relay, so the parsing and building paths
            // share one field order.
            Register(Serial, Relay);
            Read(payload);
        }

        public ModemNanoSpyInstallNewVersionRecorder(short cmdId, string nanoSerial, string relaySerial)
            : base(cmdId)
        {
            Serial = new BinNanoSpySerial(nanoSerial);
            Relay = new BinDeviceSerial(relaySerial);

            Register(Serial, Relay);
        }
    }
}
