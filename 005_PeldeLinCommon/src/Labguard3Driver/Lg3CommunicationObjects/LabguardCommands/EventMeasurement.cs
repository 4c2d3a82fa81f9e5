/*
 * Builds and parses a frame that carries a probe serial number and a list of measurement records,
 * and a reply made of a status byte and a 4-byte time. The input header is a 4-byte serial and a
 * 2-byte count. After it, the 56-bit measurements are packed end to end through
 * CustomBitConverter, from bit 48. Parsing clears the list and rebuilds it from the count in the
 * frame. The text helpers report the time span and the full list.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

using System;
using System.Collections.Generic;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventMeasurement : CommandCommon, ICommand {
        #region fields
        /// <summary>
        /// Holds the count from the last parsed frame; it is used only to bound the parse loop.
        /// </summary>
        private ushort numberOfMeasurement = 0;
        #endregion

        #region properties
        public uint SerialNumberOfProbe { get; set; }
        public List<Measurement> Measurements { get; set; } = new List<Measurement>();
        public DateTime OutputDate { get; set; } = CTimeConverter.ConvertCTime(0);
        public override ushort CountSize { get; } = 2;
        /// <summary>
        /// The measurement record is 56 bits wide, the same width EventStatus gives the last
        /// measurement inside its probe records.
        /// </summary>
        public override ushort ElementSize { get; } = 56;
        public override ushort InputSize { get; } = 6;
        public override ushort OutputSize { get; } = 5;
        #endregion

        #region public methods
        public override byte[] GetBytesFromInput() {
            // Uses the literal 56, equal to ElementSize: 5 measurements take 280 bits, which is
            // exactly 35 bytes with no rounding, so the frame is 41 bytes.
            var k = this.Measurements.Count * 56 % 8 == 0 ? this.Measurements.Count * 56 / 8 : this.Measurements.Count * 56 / 8 + 1;
            var bytes = new byte[this.InputSize + k];
            Buffer.BlockCopy(BitConverter.GetBytes((uint)this.SerialNumberOfProbe), 0, bytes, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((ushort)this.Measurements.Count), 0, bytes, 4, 2);
            // Bit 48 is the first bit after the 6-byte serial-and-count header.
            var p = 48;
            for (var i = 0; i < this.Measurements.Count; i++) {
                bytes = CustomBitConverter.SetValue(bytes, this.Measurements[i], p);
                p += this.ElementSize;
            }
            return bytes;
        }
        public override byte[] GetBytesFromOutput() {
            var bytes = new byte[this.OutputSize];
            Buffer.BlockCopy(BitConverter.GetBytes((short)StatusCommand), 0, bytes, 0, 1);
            Buffer.BlockCopy(BitConverter.GetBytes(CTimeConverter.ConvertToCTime(DateTime.UtcNow)), 0, bytes, 1, 4);
            return bytes;
        }
        public override void GetInputFromBytes(byte[] frame) {
            this.SerialNumberOfProbe = BitConverter.ToUInt32(frame, 0);
            this.numberOfMeasurement = BitConverter.ToUInt16(frame, 4);
            // Each record is read at bit p, and p then grows by ElementSize, so records must sit
            // back to back with no padding.
            var p = 48;
            this.Measurements.Clear();
            for (var i = 0; i < this.numberOfMeasurement; i++) {
                var m = CustomBitConverter.ToMeasurement(frame, p);
                p += this.ElementSize;
                this.Measurements.Add(m);
            }
        }
        public override void GetOutputFromBytes(byte[] frame) {
            this.StatusCommand = (CustomTypes.StatusCommand)frame[0];
            // Reads the time from bit 8, right after the status byte written at byte 0.
            this.OutputDate = CTimeConverter.ConvertCTime(CustomBitConverter.ToUInt32(frame, 8));
        }
        public string FirstAndLastMeasurements() {
            // One measurement returns only its date. An empty list returns the MaxValue and
            // MinValue dates joined by <=>.
            if (this.Measurements.Count == 1)
                return this.Measurements[0].Date.ToString();
            var min = DateTime.MaxValue;
            var max = DateTime.MinValue;
            for (var i = 0; i < this.Measurements.Count; i++) {
                min = this.Measurements[i].Date.CompareTo(min) < 0 ? this.Measurements[i].Date : min;
                max = this.Measurements[i].Date.CompareTo(max) > 0 ? this.Measurements[i].Date : max;
            }
            return min.ToString() + "<=>" + max.ToString();
        }
        public override string GetInputData() {
            string data = this.SerialNumberOfProbe.ToString() + " - ";
            data += this.Measurements.Count.ToString() + " measurements" + Environment.NewLine;
            for (int i = 0; i < this.Measurements.Count; i++)
                data += this.Measurements[i].ToString() + Environment.NewLine;
            return data;
        }
        public override string GetOutputData() => this.OutputDate.ToString();
        public override string ToString() => this.GetInputData();


        #endregion
    }
}
