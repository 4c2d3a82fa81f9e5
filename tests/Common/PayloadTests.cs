using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Enums;
using DegradedModeOut = PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy.DegradedModeOut;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using Xunit;

namespace Labguard.Tests.Common
{
    public class PayloadTests
    {
        [Fact]
        public void Commands_GoThroughTheirBytesAndBack()
        {
            var eeprom = new WriteEepromMemory(new WriteEepromMemory(7, "0A0B0C", "0D0E0F", 0x1234, new byte[] { 1, 2, 3 }).GetBytes());
            Assert.Equal(new object[] { 0x1234u, (ushort)3, "0D0E0F" }, new object[] { eeprom.Address.Value, eeprom.NbBytes.Value, eeprom.RelayAlarmSerial.SerialString });
            Assert.Equal(new byte[] { 1, 2, 3 }, eeprom.Bytes.Bytes);

            var degraded = new DegradedModeOut(new DegradedModeOut(8, "0A0B0C", "0D0E0F", "NS-1").GetBytes());
            Assert.Equal(EnumNanoSpyCommand.DEGRADED_MODE_OUT, degraded.CommandType.Value);

            var calibration = new CertificateCalibration { Calibrations = new[] { new CalibrationMeasurement() }, Number = "C-7", Designation = "Sonde", SerialNumber = "S-1" };
            var read = new BinLbgCertificateCalibration(new BinLbgCertificateCalibration(calibration).GetBytes());
            Assert.Equal(new object[] { 1, "C-7", "S-1" }, new object[] { read.Calibrations.Count, read.Number.CertificateNumberString, read.SerialNumber.LabelString });
        }

        [Fact]
        public void DeviceConfigs_CopiedOrUpdated_KeepTheirOwnValues()
        {
            var receiver = new BinLabguardReceiverConfig();
            new BinLabguardReceiverConfig(receiver).Read(new BinLabguardReceiverConfig(ReceiverAlarmFlags.None, ReceiverAlarmFlags.None, ReceiverConfigurationFlags.None, ReceiverMode.NORMAL, "AUTRE", 9).GetBytes());
            Assert.Equal(new object[] { "DEFAULT", (byte)3 }, new object[] { receiver.Name.LabelString, receiver.NoAnswerAttempt.Value });

            var transmitter = new BinLabguardTransmitterConfig();
            new BinLabguardTransmitterConfig(transmitter).SpontaneousTransmissionPeriod.Value = 60;
            Assert.Equal(15, transmitter.SpontaneousTransmissionPeriod.Value);

            var nanoSpy = new BinNanoSpyConfigV2();
            nanoSpy.UpdateFromMeasuringPointConfig(new BinMeasuringPointNanoSpyConfig(60, 900, 80, 20, 5, 6, EnumNanoSpyAlarmMode.NoAlarmManagement, false, 21600, EnumNanoWorkingType.Standart), 2);
            Assert.Equal(new byte[] { 5, 6 }, new[] { nanoSpy.ThresholdHighTempoMinutesV2.Value, nanoSpy.ThresholdLowTempoMinutesV2.Value });
        }
    }
}
