/*
 * Probe request that adds a start index and a measure count, both unsigned 16-bit. Both are
 * registered in this constructor, which runs after the base constructor.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetProbeMeasurementReq : AbstractLabguardProbeCommand
    {
        /// <summary>
        /// Position index to get
        /// </summary>
        public BinUInt16 StartIndex { get; set; }

        /// <summary>
        /// Nb of measurement we can have.
        /// </summary>
        public BinUInt16 NbMeasures { get; set; }

        public GetProbeMeasurementReq(byte[] payload) : base()
        {
            StartIndex = new BinUInt16();
            NbMeasures = new BinUInt16();

            // StartIndex is registered before NbMeasures in both constructors. Both values are
            // ushort, so each is at most 65535.
            Register(StartIndex, NbMeasures);
            Read(payload);
        }

        public GetProbeMeasurementReq(short _commandId, uint serialNumber, byte channel, ushort startIndex, ushort nbMeasures)
            : base(_commandId, serialNumber, channel)
        {
            StartIndex = new BinUInt16(startIndex);
            NbMeasures = new BinUInt16(nbMeasures);

            Register(StartIndex, NbMeasures);
        }
    }
}
