/*
 * Parses a remote display frame. Its 9-byte header carries a transmission period, an RSSI and a
 * count of connected probes. After it come that many 190-bit measurement records, starting at bit
 * 72. The reply side is the same status byte and 4-byte time as the other event commands.
 * GetInputData lists the parsed measurements under the constant SerialNumberOfProbe.
 */
using System;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventRemoteDisplay : CommandCommon, ICommand {
        #region properties
        public byte NumberOfConnectedProbes { get; set; }
        public ushort Rssi { get; set; }
        public ushort TransmissionPeriod { get; set; }
        public byte TransmitterStatus { get; set; }
        public List<RemoteDisplayMeasurement> Measurements { get; set; } = new List<RemoteDisplayMeasurement>();
        public DateTime OutputDate { get; set; } = CTimeConverter.ConvertCTime(0);
        public override ushort CountSize { get; } = 1;
        public override ushort ElementSize { get; } = 190;
        public override ushort InputSize { get; } = 9;
        public override ushort OutputSize { get; } = 5;
        /// <summary>
        /// GetInputData prints this constant first, so the text always begins with -1.
        /// </summary>
        private const int SerialNumberOfProbe = -1;
        #endregion
        #region public methods
        public override byte[] GetBytesFromInput() {
            var k = this.Measurements.Count * 56 % 8 == 0 ? this.Measurements.Count * 56 / 8 : this.Measurements.Count * 56 / 8 + 1;
            var bytes = new byte[this.InputSize + k];
            return bytes;

        }
        public override byte[] GetBytesFromOutput() {
            var bytes = new byte[this.OutputSize];
            // Only the low byte of the status is copied, followed by the current UTC time in bytes
            // 1 to 4.
            Buffer.BlockCopy(BitConverter.GetBytes((short)StatusCommand), 0, bytes, 0, 1);
            Buffer.BlockCopy(BitConverter.GetBytes(CTimeConverter.ConvertToCTime(DateTime.UtcNow)), 0, bytes, 1, 4);
            return bytes;
        }
        public override void GetInputFromBytes(byte[] frame) {
            var serialNumber = BitConverter.ToUInt32(frame, 0);
            var unknown = frame[4];
            // The period spans bytes 5 and 6, so the RSSI comes from the single byte 7 and ranges
            // 0 to 255, even though it is stored as a ushort.
            this.TransmissionPeriod = BitConverter.ToUInt16(frame, 5);
            this.Rssi = frame[7];
            this.NumberOfConnectedProbes = frame[8];
            // Bit 72 is the end of the 9-byte header given by InputSize.
            int p = 72;
            Measurements.Clear();
            // NumberOfConnectedProbes sets how many 190-bit records are read, and the list is
            // cleared first so each frame replaces the last.
            for (var i = 0; i < this.NumberOfConnectedProbes; i++) {
                var m = CustomBitConverter.ToRemoteDisplayMeasurement(frame, p);
                p += this.ElementSize;
                this.Measurements.Add(m);
            }
        }
        public override void GetOutputFromBytes(byte[] frame) {
            this.StatusCommand = (CustomTypes.StatusCommand)frame[0];
            // The time sits at bit 8, right after the one-byte status.
            this.OutputDate = CTimeConverter.ConvertCTime(CustomBitConverter.ToUInt32(frame, 8));
        }
        public override string GetInputData() {
            string data = EventRemoteDisplay.SerialNumberOfProbe.ToString() + " - ";
            data += this.Measurements.Count.ToString() + " measurements" + Environment.NewLine;
            for (var i = 0; i < this.Measurements.Count; i++)
                data += this.Measurements[i].ToString() + Environment.NewLine;
            return data;
        }
        public override string GetOutputData() => this.OutputDate.ToString();
        public override string ToString() => this.GetInputData();


        #endregion
    }
}
