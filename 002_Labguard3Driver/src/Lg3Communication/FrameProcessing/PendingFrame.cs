/*
 * One received piece of a multi-frame message: receive time, sender serial, payload and sequence
 * index; FrameType defaults to Request.
 */
using System;
using Labguard3Driver.Lg3Communication.Protocol;

namespace Labguard3Driver.Lg3Communication.FrameProcessing
{
    public class PendingFrame
    {
        public DateTime Date { get; set; }
        public uint SerialNumber { get; set; }
        public byte[] Data { get; set; }
        public FrameType FrameType { get; set; } = FrameType.Request;
        public byte InternalIndex { get; set; }
    }
}
