/*
 * Builds and parses a frame that holds a probe serial number and a list of alarm records, and a
 * short reply made of a status and a time. The input frame starts with a byte header: a 4-byte
 * serial and a 2-byte count. After it, each alarm is packed bit by bit through CustomBitConverter,
 * one after another. GetInputFromBytes reads back the same layout. The reply is a status byte
 * followed by a 4-byte CTime. FirstAndLastAlarms and GetInputData turn the parsed list into
 * display text.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

using System;
using System.Collections.Generic;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventAlarms : CommandCommon, ICommand {
        #region fields
        /// <summary>
        /// Holds the count read from the last parsed frame and drives that parse loop; it does not
        /// follow later changes to Alarms.
        /// </summary>
        private ushort numberOfAlarms = 0;
        #endregion

        #region priperties
        public uint SerialNumberOfProbe { get; set; }
        public List<Alarm> Alarms { get; set; } = new List<Alarm>();
        public DateTime OutputDate { get; set; } = CTimeConverter.ConvertCTime(0);

        public override ushort CountSize { get; } = 2;
        /// <summary>
        /// ElementSize counts bits, while InputSize and OutputSize count bytes, so the 66-bit alarm
        /// records are packed with no byte alignment.
        /// </summary>
        public override ushort ElementSize { get; } = 66;
        public override ushort InputSize { get; } = 6;
        public override ushort OutputSize { get; } = 5;
        #endregion

        #region public methods
        public override byte[] GetBytesFromInput() {
            // Rounds the packed alarm bits up to whole bytes: 3 alarms take 198 bits, which become
            // 25 bytes, for a 31-byte frame.
            var d = this.Alarms.Count * this.ElementSize % 8 == 0 ?
                this.Alarms.Count * this.ElementSize / 8 :
                this.Alarms.Count * this.ElementSize / 8 + 1;
            var bytes = new byte[this.InputSize + d];
            Buffer.BlockCopy(BitConverter.GetBytes((uint)this.SerialNumberOfProbe), 0, bytes, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((ushort)this.Alarms.Count), 0, bytes, 4, 2);
            // CustomBitConverter positions count bits here, so 48 is the first bit after the
            // 6-byte header.
            var p = 48;
            for (var i = 0; i < this.Alarms.Count; i++) {
                bytes = CustomBitConverter.SetValue(bytes, this.Alarms[i], p);
                p += this.ElementSize;
            }
            return bytes;
        }
        public override byte[] GetBytesFromOutput() {
            var bytes = new byte[this.OutputSize];
            // Only the first byte of the short status is copied, so the status takes one byte.
            Buffer.BlockCopy(BitConverter.GetBytes((short)StatusCommand), 0, bytes, 0, 1);
            // The time written is the current UTC time, not OutputDate.
            Buffer.BlockCopy(BitConverter.GetBytes(CTimeConverter.ConvertToCTime(DateTime.UtcNow)), 0, bytes, 1, 4);
            return bytes;
        }
        public override void GetInputFromBytes(byte[] frame) {
            this.SerialNumberOfProbe = BitConverter.ToUInt32(frame, 0);
            this.numberOfAlarms = BitConverter.ToUInt16(frame, 4);
            this.Alarms.Clear();
            var p = 48;
            for (var i = 0; i < this.numberOfAlarms; i++) {
                this.Alarms.Add(CustomBitConverter.ToAlarm(frame, p));
                p += this.ElementSize;
            }
        }
        public override void GetOutputFromBytes(byte[] frame) {
            this.StatusCommand = (CustomTypes.StatusCommand)frame[0];
            // Bit 8 is the first bit after the status byte, where GetBytesFromOutput puts the
            // timestamp.
            this.OutputDate = CTimeConverter.ConvertCTime(CustomBitConverter.ToUInt32(frame, 8));
        }
        public string FirstAndLastAlarms() {
            // A single alarm yields just its date. With no alarms the loop never runs, and the
            // text is DateTime.MaxValue<=>DateTime.MinValue.
            if (this.Alarms.Count == 1)
                return this.Alarms[0].Date.ToString();
            var min = DateTime.MaxValue;
            var max = DateTime.MinValue;
            for (var i = 0; i < this.Alarms.Count; i++) {
                min = this.Alarms[i].Date.CompareTo(min) < 0 ? this.Alarms[i].Date : min;
                max = this.Alarms[i].Date.CompareTo(max) > 0 ? this.Alarms[i].Date : max;
            }
            return min.ToString() + "<=>" + max.ToString();
        }
        public override string GetInputData() {
            string data = this.SerialNumberOfProbe.ToString() + " - ";
            data += this.Alarms.Count.ToString() + " alarms" + Environment.NewLine;
            for (int i = 0; i < Alarms.Count; i++)
                data += Alarms[i].ToString() + Environment.NewLine;
            return data;
        }
        public override string GetOutputData() => this.OutputDate.ToString();
        public override string ToString() => this.GetInputData();

        #endregion
    }
}
