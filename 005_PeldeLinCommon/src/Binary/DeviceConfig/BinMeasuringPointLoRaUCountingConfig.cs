/*
 * Holds a LoRa Spy counting measuring point's coefficient and resolution as two binary byte
 * fields. It exposes them as plain bytes through IMeasuringPointLoRaSpyUCountingConfig. An
 * instance is parsed from bytes, built from two values, or copied from another implementation of
 * that interface.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointLoRaUCountingConfig : AbstractBin, IMeasuringPointLoRaSpyUCountingConfig
    {
        public BinByte BinCoeff { get; set; }
        public BinByte BinResolution { get; set; }

        /// <summary>
        /// Both fields are registered before Read, coefficient first, so the base class has them to
        /// fill.
        /// </summary>
        public BinMeasuringPointLoRaUCountingConfig(byte[] bytes)
        {
            BinCoeff = new BinByte();
            BinResolution = new BinByte();
            RegisterAll();
            Read(bytes);
        }

        public BinMeasuringPointLoRaUCountingConfig(byte coeff, byte resolution)
        {
            BinCoeff = new BinByte(coeff);
            BinResolution = new BinByte(resolution);
            RegisterAll();
        }

        public BinMeasuringPointLoRaUCountingConfig(IMeasuringPointLoRaSpyUCountingConfig iConfig)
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
