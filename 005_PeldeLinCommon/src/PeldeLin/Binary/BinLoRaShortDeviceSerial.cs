/*
 * Reads and writes a device serial as a fixed five-byte field of a binary message, converting
 * between the bytes and a string through ByteUtils. FromBin and ToBin both move the shared offset
 * forward by GetSize(), so a caller can chain fields one after another in the same buffer.
 */
using System;
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary {
    public class BinLoRaShortDeviceSerial : IBinReadableWritable {

        /// <summary>
        /// 10 Caractères
        /// </summary>
        public String Serial { get; set; }

        /// <summary>
        /// Leaves Serial null until FromBin fills it.
        /// </summary>
        public BinLoRaShortDeviceSerial() { }

        public BinLoRaShortDeviceSerial(String serial) {
            if (serial == null || serial.Length != 10) {
                throw new MessageException("Le numéro de série doit avoir 10 caractères : " + serial);
            }
            Serial = serial.ToUpper();
        }

        public void FromBin(byte[] data, ref int offset) {
            byte[] tmp = new byte[GetSize()];
            for (int i = 0; i < tmp.Length; i++) {
                tmp[i] = data[offset++];
            }
            Serial = ByteUtils.byteArrayToString(tmp);
        }

        public void ToBin(byte[] data, ref int offset) {
            byte[] bytes = ByteUtils.stringToByteArray(Serial);
            ByteUtils.memcpy(data, offset, bytes, 0, bytes.Length);
            offset = offset + GetSize();
        }

        public int GetSize() {
            return 5;
        }
    }

}
