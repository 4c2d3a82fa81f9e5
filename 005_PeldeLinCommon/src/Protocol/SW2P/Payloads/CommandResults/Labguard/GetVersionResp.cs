/*
 * Holds a LabguardEventVersion as the registered body of a command result, decoded from a payload
 * or built from a driver GetVersion command.
 */
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetVersionResp : AbstractCommandResult
    {
        public LabguardEventVersion EventVersion { get; set; }
        public GetVersionResp(byte[] payload) {
            EventVersion = new LabguardEventVersion();
            Register(
                EventVersion
            );
            base.Read(payload);
        }


        /// <summary>
        /// The command id comes from getVersion.CommandId cast to short. Product code and firmware
        /// major, minor and build are copied, and the probe identity list is always empty here.
        /// </summary>
        public GetVersionResp(uint receiverSerial, uint transmitterSerial, GetVersion getVersion) : base((short)getVersion.CommandId) {
            EventVersion = new LabguardEventVersion(
                receiverSerial,
                transmitterSerial,
                getVersion.Infos.ProductCode,
                getVersion.Firmware.Major,
                getVersion.Firmware.Minor,
                getVersion.Firmware.Build,
                new List<BinLbgProbeIdentity>()
            );
            Register(
                EventVersion
            );
        }
    }
}
