/*
 * Builds or parses a Labguard message made of a status count byte followed by a list of
 * BinLbgStatus entries.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventStatus : MessageLabguard
    {
        public BinByte NbStatus { get; set; }
        public BinListWithByteSize<BinLbgStatus> Status { get; set; }

        public LabguardEventStatus() : base()
        {
            NbStatus = new BinByte();
            Status = new BinListWithByteSize<BinLbgStatus>();

            Register(NbStatus, Status);
        }

        public LabguardEventStatus(uint serialReceiver, uint serialTransmitter, byte nbStatus, List<BinLbgStatus> status)
            : base(serialReceiver, serialTransmitter)
        {
            // The count is stored exactly as passed and not taken from status.Count. The caller
            // must keep the two consistent.
            NbStatus = new BinByte(nbStatus);
            Status = new BinListWithByteSize<BinLbgStatus>(status);

            Register(NbStatus, Status);
        }

        /// <summary>
        /// There is no explicit base call, so the parameterless base constructor runs, the same as
        /// in the other non-serial constructors.
        /// </summary>
        public LabguardEventStatus(byte[] data)
        {
            NbStatus = new BinByte();
            Status = new BinListWithByteSize<BinLbgStatus>();
            
            Register(NbStatus, Status);
            Read(data);
        }
    }
}
