/*
 * Holds a LoRa Spy measuring point's low and high scale values, as 16-bit integers, and a
 * resolution byte, all as binary fields. It exposes them as plain values through
 * IMeasuringPointLoRaSpyU420mA01VConfig. An instance is parsed from bytes, built from three
 * explicit values, or copied from any implementation of that interface. Each constructor ends by
 * registering the fields as low scale, high scale, resolution.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointLoRaU420mA01VConfig : AbstractBin, IMeasuringPointLoRaSpyU420mA01VConfig
    {
        public BinInt16 BinScaleLowValue { get; set; }
        public BinInt16 BinScaleHighValue { get; set; }
        public BinByte BinResolution { get; set; }

        /// <summary>
        /// The fields start empty and are registered before Read, so the base class has them to
        /// fill from the bytes.
        /// </summary>
        public BinMeasuringPointLoRaU420mA01VConfig(byte[] bytes)
        {
            BinScaleLowValue = new BinInt16();
            BinScaleHighValue = new BinInt16();
            BinResolution = new BinByte();
            RegisterAll();
            Read(bytes);
        }

        public BinMeasuringPointLoRaU420mA01VConfig(short scaleLowValue, short scaleHighValue, byte resolution)
        {
            BinScaleLowValue = new BinInt16(scaleLowValue);
            BinScaleHighValue = new BinInt16(scaleHighValue);
            BinResolution = new BinByte(resolution);
            RegisterAll();
        }

        /// <summary>
        /// Values are copied as given, so a low scale above the high one is kept unchanged.
        /// </summary>
        public BinMeasuringPointLoRaU420mA01VConfig(IMeasuringPointLoRaSpyU420mA01VConfig iConfig)
        {
            BinScaleLowValue = new BinInt16(iConfig.ScaleLowValue);
            BinScaleHighValue = new BinInt16(iConfig.ScaleHighValue);
            BinResolution = new BinByte(iConfig.Resolution);
            RegisterAll();
        }

        private void RegisterAll()
        {
            Register(BinScaleLowValue, BinScaleHighValue, BinResolution);
        }

        public short ScaleLowValue => BinScaleLowValue.Value;

        public short ScaleHighValue => BinScaleHighValue.Value;

        public byte Resolution => BinResolution.Value;
    }
}
