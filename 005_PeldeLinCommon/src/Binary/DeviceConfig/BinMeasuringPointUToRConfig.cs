/*
 * Defines two separate types with the same single 16-bit field, a delay in seconds before a
 * change, exposed through IMeasuringPointLoRaSpyUToRConfig. Both types raise the delay to at least
 * 1 when built from a value or from the interface. Both keep whatever a parsed byte array holds.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{

    public class BinMeasuringPointNanoUToR : AbstractBin, IMeasuringPointLoRaSpyUToRConfig
    {
        public BinInt16 BinTempoSecBeforeChange { get; set; }

        /// <summary>
        /// No clamping happens here, so parsed data may leave a delay of 0 or below.
        /// </summary>
        public BinMeasuringPointNanoUToR(byte[] bytes)
        {
            BinTempoSecBeforeChange = new BinInt16();
            RegisterAll();
            Read(bytes);
        }

        /// <summary>
        /// A delay of zero or less becomes 1: -5 and 0 both store 1, while 30 stays 30.
        /// </summary>
        public BinMeasuringPointNanoUToR(short tempoSecBeforeChange)
        {
            if (tempoSecBeforeChange <= 0)
                tempoSecBeforeChange = 1;

            BinTempoSecBeforeChange = new BinInt16(tempoSecBeforeChange);
            RegisterAll();
        }

        /// <summary>
        /// Applies the same floor of 1 to the interface value, so converting between the two types
        /// also clamps.
        /// </summary>
        public BinMeasuringPointNanoUToR(IMeasuringPointLoRaSpyUToRConfig iConfig)
        {
            var tempoSecBeforeChange = iConfig.TempoSecBeforeChange;
            if (tempoSecBeforeChange <= 0)
                tempoSecBeforeChange = 1;

            BinTempoSecBeforeChange = new BinInt16(tempoSecBeforeChange);
            RegisterAll();
        }

        private void RegisterAll()
        {
            Register(BinTempoSecBeforeChange);
        }

        public short TempoSecBeforeChange => BinTempoSecBeforeChange.Value;
    }

    public class BinMeasuringPointLoRaUToRConfig : AbstractBin, IMeasuringPointLoRaSpyUToRConfig
    {
        public BinInt16 BinTempoSecBeforeChange { get; set; }

        public BinMeasuringPointLoRaUToRConfig(byte[] bytes)
        {
            BinTempoSecBeforeChange = new BinInt16();
            RegisterAll();
            Read(bytes);
        }

        /// <summary>
        /// Uses the same floor as the Nano type: any value of 0 or below is stored as 1.
        /// </summary>
        public BinMeasuringPointLoRaUToRConfig(short tempoSecBeforeChange)
        {
            if (tempoSecBeforeChange <= 0)
                tempoSecBeforeChange = 1;

            BinTempoSecBeforeChange = new BinInt16(tempoSecBeforeChange);
            RegisterAll();
        }

        public BinMeasuringPointLoRaUToRConfig(IMeasuringPointLoRaSpyUToRConfig iConfig)
        {
            var tempoSecBeforeChange = iConfig.TempoSecBeforeChange;
            if (tempoSecBeforeChange <= 0)
                tempoSecBeforeChange = 1;

            BinTempoSecBeforeChange = new BinInt16(tempoSecBeforeChange);
            RegisterAll();
        }

        private void RegisterAll()
        {
            Register(BinTempoSecBeforeChange);
        }

        public short TempoSecBeforeChange => BinTempoSecBeforeChange.Value;
    }
}
