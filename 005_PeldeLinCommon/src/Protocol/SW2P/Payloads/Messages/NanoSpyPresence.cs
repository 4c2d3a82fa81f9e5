/*
 * Decodes a NanoSpy presence frame. The common header fields are registered with AbstractBin and
 * read first. Then, depending on the decoded model, extra probe details are parsed by hand from a
 * fixed offset. ProbeSerial and ProbeType are not registered, so they stay null for models without
 * probe data.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages
{
    public class NanoSpyPresence : AbstractBin
    {
        public BinByte PacketName { get; set; }
        public BinDeviceSerial ModemSerial { get; set; }
        public BinDeviceSerial RelaySerial { get; set; }
        public BinNanoSpySerial SerialNumber { get; set; }
        public BinEnumByte<EnumNanoSpyModel> Model { get; set; }
        public BinTimestamp TimeStamp { get; set; }
        public BinNanoSpyStatus State { get; set; }
        public BinByte BatteryLevel { get; set; }
        public BinByte FirmwareHi { get; set; }
        public BinByte FirmwareLo { get; set; }
        public BinByte TackingMode { get; set; }
        public BinByte FirmwareRevision { get; set; }
        /// <summary>
        /// Set only for the ModBus_V2, Nano_DBC and Nano_Digital models, and null otherwise.
        /// ProbeType is set only for Nano_DBC and Nano_Digital.
        /// </summary>
        public BinProbeSerial ProbeSerial { get; set; }
        public BinByte ProbeType { get; set; }

        public NanoSpyPresence(byte[] data)
        {
            // Initialisation des champs binaires
            PacketName = new BinByte();
            ModemSerial = new BinDeviceSerial();
            RelaySerial = new BinDeviceSerial();
            SerialNumber = new BinNanoSpySerial();
            Model = new BinEnumByte<EnumNanoSpyModel>();
            TimeStamp = new BinTimestamp();
            State = new BinNanoSpyStatus();
            BatteryLevel = new BinByte();
            FirmwareHi = new BinByte();
            FirmwareLo = new BinByte();
            TackingMode = new BinByte();
            FirmwareRevision = new BinByte();

            // Mise en cohérence des champs avec la classe de base
            Register(PacketName, ModemSerial, RelaySerial, SerialNumber,
                Model, TimeStamp, State, BatteryLevel, FirmwareHi,
                FirmwareLo, TackingMode, FirmwareRevision);

            // Lecture de la payload
            Read(data);

            // Découpage des infos spécifiques pour les sondes
            if(Model.Value == EnumNanoSpyModel.ModBus_V2)
            {
                // The probe block is read from byte 31 no matter where Read stopped. The true flag
                // is passed for ModBus_V2, and no probe type follows in this case.
                int index = 31;
                ProbeSerial = new BinProbeSerial(true);
                ProbeSerial.FromBin(data, ref index);
            }
            else if(Model.Value == EnumNanoSpyModel.Nano_DBC || Model.Value == EnumNanoSpyModel.Nano_Digital)
            {
                int index = 31;
                ProbeSerial = new BinProbeSerial(false);
                ProbeSerial.FromBin(data, ref index);

                // For these models a probe type byte comes directly after the serial. It is read
                // from the index that ProbeSerial leaves behind.
                ProbeType = new BinByte();
                ProbeType.FromBin(data, ref index);
            }
        }
    }
}
