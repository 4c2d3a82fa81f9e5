/*
 * Builds and parses a status frame. It holds one transmitter status (state, transmission period,
 * RSSI) and a list of per-probe status records. The 5-byte header is written through
 * CustomBitConverter at bit positions. It is read back by byte index, and the two agree because
 * each field is byte-aligned. Each 103-bit probe record holds a serial, an alarm status, a 56-bit
 * measurement, a sent flag and a 6-bit channel, packed back to back from bit 40.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventStatus : CommandCommon, ICommand {
        #region properties
        public DateTime OutputDate { get; set; } = CTimeConverter.ConvertCTime(0);
        public List<ProbeEventStatus> ProbeStatus { get; set; } = new List<ProbeEventStatus>();
        public TransmitterEventStatus TransmitterStatus { get; set; } = new TransmitterEventStatus();
        public override ushort CountSize { get; } = 1;
        /// <summary>
        /// 103 bits per probe: 32 for the serial, 8 for the alarm status, 56 for the measurement, 1
        /// for the flag and 6 for the channel.
        /// </summary>
        public override ushort ElementSize { get; } = 103;
        public override ushort InputSize { get; } = 5;
        public override ushort OutputSize { get; } = 5;
        #endregion
        #region public methods
        public override byte[] GetBytesFromInput() {
            // Example: 2 probes take 206 bits, which round up to 26 bytes, for a 31-byte frame.
            var d = this.ProbeStatus.Count * this.ElementSize % 8 == 0 ?
                this.ProbeStatus.Count * this.ElementSize / 8 :
                this.ProbeStatus.Count * this.ElementSize / 8 + 1;
            var bytes = new byte[this.InputSize + d];

            // Header bits: state 0–7, period 8–23, RSSI 24–31 and probe count 32–39. These are
            // bytes 0, 1–2, 3 and 4 in GetInputFromBytes.
            bytes = CustomBitConverter.SetValue(bytes, (byte)this.TransmitterStatus.TransmitterState, 0);
            bytes = CustomBitConverter.SetValue(bytes, this.TransmitterStatus.TransmissionPeriod, 8);
            bytes = CustomBitConverter.SetValue(bytes, this.TransmitterStatus.Rssi, 24);
            // The count is cast to a byte, so only 255 probes can be announced.
            bytes = CustomBitConverter.SetValue(bytes, (byte)this.ProbeStatus.Count, 32);
            var p = 40;
            for (var i = 0; i < this.ProbeStatus.Count; i++) {
                bytes = CustomBitConverter.SetValue(bytes, this.ProbeStatus[i].SerialNumber, p);
                bytes = CustomBitConverter.SetValue(bytes, (byte)this.ProbeStatus[i].AlarmStatus, p + 32);
                // The measurement starts 40 bits into the record and ends at bit 96, where the
                // one-bit sent flag follows.
                bytes = CustomBitConverter.SetValue(bytes, this.ProbeStatus[i].LastMeasurement, p + 40);
                bytes = CustomBitConverter.SetValue(bytes, this.ProbeStatus[i].LastMeasurementAlreadySent, p + 96);
                // The channel gets the last 6 bits of the record, so 97 plus 6 reaches the 103-bit
                // ElementSize.
                bytes = CustomBitConverter.SetValue(bytes, (int)this.ProbeStatus[i].Channel, p + 97, (short)6);
                p += this.ElementSize;
            }
            return bytes;
        }
        public override byte[] GetBytesFromOutput() {
            var bytes = new byte[this.OutputSize];
            // The status is stored as one byte directly, and the next four bytes hold the current
            // UTC time.
            bytes[0] = (byte)StatusCommand;
            Buffer.BlockCopy(BitConverter.GetBytes(CTimeConverter.ConvertToCTime(DateTime.UtcNow)), 0, bytes, 1, 4);
            return bytes;
        }
        public override void GetInputFromBytes(byte[] frame) {
            // New objects replace the old ones instead of being cleared, so references taken
            // before parsing keep their earlier data.
            this.TransmitterStatus = new TransmitterEventStatus();
            this.TransmitterStatus.TransmitterState = (TransmitterAlarmType)frame[0];
            this.TransmitterStatus.TransmissionPeriod = BitConverter.ToUInt16(frame, 1);
            this.TransmitterStatus.Rssi = frame[3];
            var numberOfProbes = frame[4];
            this.ProbeStatus = new List<ProbeEventStatus>();
            var p = 40;
            for (var i = 0; i < numberOfProbes; i++) {
                var s = new ProbeEventStatus();
                s.SerialNumber = CustomBitConverter.ToUInt32(frame, p);
                s.AlarmStatus = (ProbeAlarmStatus)CustomBitConverter.ToByte(frame, p + 32);
                s.LastMeasurement = CustomBitConverter.ToMeasurement(frame, p + 40);
                s.LastMeasurementAlreadySent = CustomBitConverter.ToBoolean(frame, p + 96);
                // Reads the same 6-bit channel width used when writing.
                s.Channel = CustomBitConverter.ToByte(frame, p + 97, 6);
                ProbeStatus.Add(s);
                p += this.ElementSize;
            }
        }
        public override void GetOutputFromBytes(byte[] frame) {
            this.StatusCommand = (CustomTypes.StatusCommand)frame[0];
            // The time is read from bit 8, which is the first byte after the status.
            this.OutputDate = CTimeConverter.ConvertCTime(CustomBitConverter.ToUInt32(frame, 8));
        }
        public override string GetInputData() {
            string data = "Period: " + this.TransmitterStatus.TransmissionPeriod.ToString() + ";";
            data += "State: " + this.TransmitterStatus.TransmitterState.ToString() + ";";
            data += "Rssi: " + this.TransmitterStatus.Rssi.ToString() + ";";
            data += this.ProbeStatus.Count.ToString() + " Probes;" + Environment.NewLine;
            for (int i = 0; i < ProbeStatus.Count; i++)
                data += ProbeStatus[i]?.ToString() + Environment.NewLine;
            return data;
        }
        public override string GetOutputData() => this.OutputDate.ToString();
        public override string ToString() => this.GetInputData();

        #endregion
    }
}
