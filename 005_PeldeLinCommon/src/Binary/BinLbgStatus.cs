/*
 * Represents a probe status as a serial number, a channel byte, a state byte and a last measure.
 * Each of the three constructors registers these in that order, and the payload constructor then
 * calls Read.
 */
namespace PeldeLin.Common.Binary
{
    using PeldeLin.Binary;

    public class BinLbgStatus : AbstractBin
    {
        #region "Properties"

        public BinUInt32 SerialOfProbe { get; set; }

        public BinByte Channel { get; set; }

        public BinByte State { get; set; }

        public BinLbgMeasure LastMeasure { get; set; }

        #endregion

        public BinLbgStatus()
        {
            this.SerialOfProbe = new BinUInt32();
            this.Channel = new BinByte();
            this.State = new BinByte();
            this.LastMeasure = new BinLbgMeasure();

            // The fields are registered in the order serial, channel, state, last measure. The
            // other two constructors repeat this list by hand, so any change here must be mirrored
            // there.
            this.Register(this.SerialOfProbe, this.Channel, this.State, this.LastMeasure);
        }

        public BinLbgStatus(uint serialOfProbe, byte channel, byte state, BinLbgMeasure lastMeasure)
        {
            this.SerialOfProbe = new BinUInt32(serialOfProbe);
            this.Channel = new BinByte(channel);
            this.State = new BinByte(state);
            // Builds a new BinLbgMeasure from the given measure's TimeStamp and Lbg3Float rather
            // than storing the passed object itself.
            this.LastMeasure = new BinLbgMeasure(lastMeasure.TimeStamp, lastMeasure.Lbg3Float);

            this.Register(this.SerialOfProbe, this.Channel, this.State, this.LastMeasure);
        }

        public BinLbgStatus(byte[] payload)
        {
            this.SerialOfProbe = new BinUInt32();
            this.Channel = new BinByte();
            this.State = new BinByte();
            this.LastMeasure = new BinLbgMeasure();

            this.Register(this.SerialOfProbe, this.Channel, this.State, this.LastMeasure);
            this.Read(payload);
        }
    }
}
