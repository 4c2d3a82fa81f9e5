/*
 * Configuration write block: a prefixed device serial, a signed 16-bit byte count of the
 * parameters, and then the memory parameters back to back. The count covers only the parameter
 * bytes, not the device serial or the count itself.
 */
using System.Collections.Generic;

namespace PeldeLin.Binary
{
    public class BinWriteConfigDevice : IBinReadableWritable
    {
        public BinDeviceSerialWithPrefix Device
        {
            get;
            set;
        }

        public BinInt16 ParametersSize
        {
            get;
            set;
        }

        public List<BinMemoryParam> ParamList
        {
            get;
            set;
        }

        public BinWriteConfigDevice()
        {
            Device = new BinDeviceSerialWithPrefix();
            ParametersSize = new BinInt16();
            ParamList = new List<BinMemoryParam>();
        }

        public BinWriteConfigDevice(BinDeviceSerialWithPrefix device, List<BinMemoryParam> paramList)
        {
            Device = device;
            ParamList = paramList;

            // The count is the sum of each parameter's GetSize; for example, parameters of 7 and 9
            // bytes give 16. It is computed only here, so any later change to ParamList must also
            // update ParametersSize.
            int size = 0;
            foreach (BinMemoryParam param in ParamList)
            {
                size += param.GetSize();
            }

            ParametersSize = new BinInt16((short)size);
        }

        #region IBinReadable Membres

        public void FromBin(byte[] data, ref int offset)
        {
            Device.FromBin(data, ref offset);
            ParametersSize.FromBin(data, ref offset);

            // Reads parameters until the offset reaches the start plus the count, so a count of 0
            // or less reads none. Parameters read are appended to ParamList, which is not cleared
            // first.
            int limitOffset = offset;
            while (offset < limitOffset + ParametersSize.Value)
            {
                BinMemoryParam m = new BinMemoryParam();
                m.FromBin(data, ref offset);
                ParamList.Add(m);
            }
        }

        #endregion IBinReadable Membres

        #region IBinWritable Membres

        public void ToBin(byte[] data, ref int offset)
        {
            Device.ToBin(data, ref offset);
            ParametersSize.ToBin(data, ref offset);
            foreach (BinMemoryParam param in ParamList)
            {
                param.ToBin(data, ref offset);
            }
        }

        #endregion IBinWritable Membres

        public int GetSize()
        {
            int size = 0;
            size += Device.GetSize();
            size += ParametersSize.GetSize();
            foreach (BinMemoryParam p in ParamList)
            {
                size += p.GetSize();
            }

            return size;
        }
    }
}
