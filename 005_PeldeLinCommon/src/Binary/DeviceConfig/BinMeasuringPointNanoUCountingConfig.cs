/*
 * Uses the same two-byte layout as the LoRa counting config, coefficient then resolution. It
 * implements the same IMeasuringPointLoRaSpyUCountingConfig interface, so the interface
 * constructor can convert between the two types.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointNanoUCountingConfig : AbstractBin, IMeasuringPointLoRaSpyUCountingConfig
    {
        public BinByte BinCoeff { get; set; }
        public BinByte BinResolution { get; set; }

        /// <summary>
        /// Registration comes before Read so the parsed bytes have fields to fill.
        /// </summary>
        public BinMeasuringPointNanoUCountingConfig(byte[] bytes)
        {
            BinCoeff = new BinByte();
            BinResolution = new BinByte();
            RegisterAll();
            Read(bytes);
        }

        public BinMeasuringPointNanoUCountingConfig(byte coeff, byte resolution)
        {
            BinCoeff = new BinByte(coeff);
            BinResolution = new BinByte(resolution);
            RegisterAll();
        }

        /// <summary>
        /// Values are copied as given, with no range check.
        /// </summary>
        public BinMeasuringPointNanoUCountingConfig(IMeasuringPointLoRaSpyUCountingConfig iConfig)
        {
            BinCoeff = new BinByte(iConfig.Coeff);
            BinResolution = new BinByte(iConfig.Resolution);
            RegisterAll();
        }

        private void RegisterAll()
        {
            Register(BinCoeff, BinResolution);
        }

        public byte Resolution => BinResolution.Value;

        public byte Coeff => BinCoeff.Value;
    }
}
