/*
 * Wraps a LoRa Spy T1 measuring point's opening settings as three binary fields: an active flag, a
 * delay in seconds and a sensibility enum. It exposes them as plain values through
 * IMeasuringPointLoRaSpyT1Config. An instance comes from bytes, from an interface config or from
 * explicit values. The parameterless constructor gives inactive, 0 seconds and NotUsed.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointLoRaT1Config : AbstractBin, IMeasuringPointLoRaSpyT1Config
    {
        public BinBoolean BinIsOpeningActive { get; set; }
        public BinInt16 BinOpeningTempoSec { get; set; }
        public BinEnumByte<EnumLoRaSpyOpeningSensibility> BinOpeningSensibility { get; set; }

        public BinMeasuringPointLoRaT1Config()
        {
            Init(false, 0, EnumLoRaSpyOpeningSensibility.NotUsed);
        }

        /// <summary>
        /// The fields are created here in a different order from Init, but RegisterAll fixes the
        /// order as flag, delay, sensibility in every constructor.
        /// </summary>
        public BinMeasuringPointLoRaT1Config(byte[] bytes)
        {
            BinOpeningTempoSec = new BinInt16();
            BinOpeningSensibility = new BinEnumByte<EnumLoRaSpyOpeningSensibility>();
            BinIsOpeningActive = new BinBoolean();
            RegisterAll();
            Read(bytes);
        }

        public BinMeasuringPointLoRaT1Config(IMeasuringPointLoRaSpyT1Config mpConfig)
        {
            // The interface's byte sensibility is cast straight to the enum, without a range
            // check.
            Init(mpConfig.IsOpeningActive, mpConfig.OpeningTempoSecondes, (EnumLoRaSpyOpeningSensibility)mpConfig.OpeningSensibility);
        }

        public BinMeasuringPointLoRaT1Config(bool isOpeningActive, short isOpeningTempoSec, EnumLoRaSpyOpeningSensibility openingSensibility)
        {
            Init(isOpeningActive, isOpeningTempoSec, openingSensibility);
        }

        /// <summary>
        /// The parameters shadow the properties of the same names, so this. is required on the
        /// assignments. Init also registers the fields.
        /// </summary>
        private void Init(bool BinIsOpeningActive, short BinOpeningTempoSec, EnumLoRaSpyOpeningSensibility BinOpeningSensibility)
        {
            this.BinOpeningTempoSec = new BinInt16(BinOpeningTempoSec);
            this.BinOpeningSensibility = new BinEnumByte<EnumLoRaSpyOpeningSensibility>(BinOpeningSensibility);
            this.BinIsOpeningActive = new BinBoolean(BinIsOpeningActive);
            RegisterAll();
        }

        private void RegisterAll()
        {
            Register(BinIsOpeningActive, BinOpeningTempoSec, BinOpeningSensibility);
        }

        public bool IsOpeningActive => BinIsOpeningActive.Value;

        public short OpeningTempoSecondes => BinOpeningTempoSec.Value;

        /// <summary>
        /// Converts the enum back to the byte that the interface expects.
        /// </summary>
        public byte OpeningSensibility => (byte)BinOpeningSensibility.Value;
    }
}
