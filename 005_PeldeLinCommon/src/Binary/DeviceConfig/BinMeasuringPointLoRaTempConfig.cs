/*
 * Keeps a LoRa temperature measuring point's transmission period as a single 16-bit binary field.
 * The field is built from a default of 900, from bytes, or from another
 * IMeasuringPointLoRaSpyTempConfig.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointLoRaTempConfig : AbstractBin, IMeasuringPointLoRaSpyTempConfig
    {
        public BinInt16 BinTransmissionPeriod { get; set; }

        public BinMeasuringPointLoRaTempConfig()
        {
            Init(900);
        }

        public BinMeasuringPointLoRaTempConfig(byte[] bytes)
        {
            BinTransmissionPeriod = new BinInt16();
            RegisterAll();
            Read(bytes);
        }

        public BinMeasuringPointLoRaTempConfig(IMeasuringPointLoRaSpyTempConfig mpConfig)
        {
            // The int period is cast to short unchecked, so periods above 32767 seconds wrap; for
            // example, 40000 becomes -25536.
            Init((short)mpConfig.TransmissionPeriodSec);
        }

        private void Init(short transmissionPeriod)
        {
            BinTransmissionPeriod = new BinInt16(transmissionPeriod);
            RegisterAll();
        }
        

        private void RegisterAll()
        {
            Register(BinTransmissionPeriod);
        }

        public int TransmissionPeriodSec
        {
            get { return BinTransmissionPeriod.Value; }
        }
    }
}
