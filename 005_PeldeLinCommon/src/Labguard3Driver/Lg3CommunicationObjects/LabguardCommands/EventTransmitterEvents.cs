/*
 * Builds and parses a frame that carries only a list of 71-bit transmitter event records, with no
 * serial number, and a reply made of a status byte and a 4-byte time. The header is just a 2-byte
 * count. The records follow from bit 16, packed end to end through CustomBitConverter. Parsing
 * clears Events and rebuilds it from the count, and the text helpers report the date range and
 * every event.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

using System;
using System.Collections.Generic;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public class EventTransmitterEvents : CommandCommon, ICommand {
        #region properties
        public DateTime OutputDate { get; set; } = CTimeConverter.ConvertCTime(0);
        public List<Lg3Event> Events { get; set; } = new List<Lg3Event>();
        public override ushort CountSize { get; } = 2;
        public override ushort ElementSize { get; } = 71;
        /// <summary>
        /// InputSize 2 covers only the 16-bit count, since this frame has no serial.
        /// </summary>
        public override ushort InputSize { get; } = 2;
        public override ushort OutputSize { get; } = 5;
        #endregion
        #region public methods
        public override byte[] GetBytesFromInput() {
            // Example: 2 events take 142 bits, which round up to 18 bytes, for a 20-byte frame.
            var d = this.Events.Count * this.ElementSize % 8 == 0 ?
                this.Events.Count * this.ElementSize / 8 :
                this.Events.Count * this.ElementSize / 8 + 1;
            var bytes = new byte[this.InputSize + d];
            Buffer.BlockCopy(BitConverter.GetBytes((ushort)this.Events.Count), 0, bytes, 0, 2);
            // Bit 16 is the first bit after the 2-byte count.
            var p = 16;
            for (var i = 0; i < this.Events.Count; i++) {
                bytes = CustomBitConverter.SetValue(bytes, this.Events[i], p);
                p += 71;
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

            var p = 0;
            // Reads the count through CustomBitConverter at bit 0, which is the same two bytes
            // BlockCopy writes in GetBytesFromInput.
            var count = CustomBitConverter.ToUInt16(frame, p);
            // Skips the 16-bit count, so the first record starts at the same bit as in the writer.
            p += 16;
            this.Events.Clear();
            for (var i = 0; i < count; i++) {
                this.Events.Add(CustomBitConverter.ToEvent(frame, p));
                p += ElementSize;
            }
        }
        public override void GetOutputFromBytes(byte[] frame) {
            this.StatusCommand = (CustomTypes.StatusCommand)frame[0];
            this.OutputDate = CTimeConverter.ConvertCTime(CustomBitConverter.ToUInt32(frame, 8));
        }
        public string FirstAndLastEvents() {
            // One event returns its date alone. An empty list returns the MaxValue and MinValue
            // text.
            if (this.Events.Count == 1)
                return this.Events[0].Date.ToString();
            DateTime min = DateTime.MaxValue, max = DateTime.MinValue;
            for (var i = 0; i < Events.Count; i++) {
                min = this.Events[i].Date.CompareTo(min) < 0 ? this.Events[i].Date : min;
                max = this.Events[i].Date.CompareTo(max) > 0 ? this.Events[i].Date : max;
            }
            return min.ToString() + "<=>" + max.ToString();
        }
        public override string GetInputData() {
            // Starts straight with the count, because the frame has no serial to report.
            string data = this.Events.Count.ToString() + " events" + Environment.NewLine;
            for (var i = 0; i < this.Events.Count; i++)
                data += this.Events[i].ToString() + Environment.NewLine;
            return data;
        }
        public override string GetOutputData() => this.OutputDate.ToString();
        public override string ToString() => this.GetInputData();
        #endregion
    }
}
