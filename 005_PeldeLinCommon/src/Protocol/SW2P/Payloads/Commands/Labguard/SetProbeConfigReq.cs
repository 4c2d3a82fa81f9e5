/*
 * Probe request carrying a full probe configuration, either parsed from a payload or supplied
 * ready-built by the caller.
 */
using System;

using PeldeLin.Binary;
using PeldeLin.Common.Binary;
using PeldeLin.Common.Binary.DeviceConfig;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class SetProbeConfigReq : AbstractLabguardProbeCommand
    {
        public BinLabguardProbeConfig LabguardProbeConfig { get; private set; }

        public SetProbeConfigReq(byte[] payload) : base()
        {
            LabguardProbeConfig = new BinLabguardProbeConfig();

            Register(LabguardProbeConfig);
            Read(payload);
        }

        public SetProbeConfigReq(short _commandId, string serialNumber, byte channel, BinLabguardProbeConfig binProbeConfig)
            : base(_commandId, Convert.ToUInt32(serialNumber), channel)
        {
            LabguardProbeConfig = binProbeConfig;

            Register(LabguardProbeConfig);
        }
    }
}
