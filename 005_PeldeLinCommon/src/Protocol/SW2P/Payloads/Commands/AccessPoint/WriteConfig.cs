/*
 * Command writing configuration parameters to several devices, followed by a flag asking for a
 * configuration read afterwards. The parsing constructor walks the payload by hand: it reads past
 * a leading 16-bit value, then reads device blocks until only the last byte remains, and that byte
 * becomes the flag. Each block is a serial, a parameter-block size and that many bytes of memory
 * parameters. The building constructor registers one block per dictionary entry, then the flag.
 */
using System.Collections.Generic;
using PeldeLin.Binary;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class WriteConfig : AbstractCommand
    {
        public List<BinWriteConfigDevice> ListDevice { get; set; }
        public BinBoolean WithReadConfig { get; set; }
        
        public WriteConfig(byte[] payload)
        {
            ListDevice = new List<BinWriteConfigDevice>();
            WithReadConfig = new BinBoolean();

            int pos = 0;
            
            short size = 0;
            ByteUtils.readInt16R(payload, ref pos, ref size);
            
            // Stops once one byte is left, so the trailing WithReadConfig byte is never read as
            // the start of a device block.
            while (pos < (payload.Length -1))
            {
                BinWriteConfigDevice item = new BinWriteConfigDevice();
                item.Device.FromBin(payload, ref pos);
                
                item.ParametersSize.FromBin(payload, ref pos);

                int startParamPos = pos;
                int endParamPos = startParamPos + item.ParametersSize.Value;
                // Rejects a declared parameter size that runs past the end of the payload; for
                // example, a size of 10 starting at position 20 of a 25-byte payload ends at 30
                // and throws.
                if (endParamPos > payload.Length)
                {
                    throw new Exceptions.MessageException("Taille des paramètres incorrecte : " + item.ParametersSize.Value.ToString());
                }
                while (pos < endParamPos)
                {                    
                    int paramStartPos = pos;
                    BinMemoryParam param = new BinMemoryParam();                    
                    param.FromBin(payload, ref pos);
                    // Each parameter must move the position forward and stay inside its device's
                    // block; otherwise a parameter that reads nothing would loop forever, and one
                    // that overruns would eat into the next device.
                    if (pos <= paramStartPos || pos > endParamPos)
                    {
                        throw new Exceptions.MessageException("Paramètre incorrect à la position : " + paramStartPos.ToString());
                    }
                    item.ParamList.Add(param);                    
                }

                ListDevice.Add(item);                
            }

            // The last byte of the payload holds the flag.
            WithReadConfig.FromBin(payload, ref pos);
            
        }
        public WriteConfig(short cmdId, Dictionary<BinDeviceSerialWithPrefix, List<BinMemoryParam>> paramListByDevice, bool withReadConfig) : base(cmdId)
        {   
            ListDevice = new List<BinWriteConfigDevice>();
            // Devices are registered in the dictionary's enumeration order, which sets their order
            // on the wire.
            foreach (BinDeviceSerialWithPrefix devSerie in paramListByDevice.Keys)
            {
                BinWriteConfigDevice wcDevice = new BinWriteConfigDevice(devSerie, paramListByDevice[devSerie]);
                
                ListDevice.Add(wcDevice);
                Register(wcDevice);                 
            }

            WithReadConfig = new BinBoolean(withReadConfig);
            Register(WithReadConfig);
        }        
    }
}
