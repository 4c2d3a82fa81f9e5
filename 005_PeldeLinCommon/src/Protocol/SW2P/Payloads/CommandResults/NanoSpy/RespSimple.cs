using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
  * This class implements .<br/>
  * <pre>
  *      Unique identifier             2 bytes (unsigned)
  *      Command type                  1 bytes (unsigned)  -> 0x18
  *      Modem serial number          10 bytes
  *      Relay serial number          10 bytes
  *      Probe serial number          16 bytes
  * ----------------------------------------------------------------  
  *          Answer
  *      Unique identifier             2 bytes (unsigned)
  *      Command type                  1 bytes (unsigned)  -> 0x18
  *      Modem serial number          10 bytes
  *      Relay serial number          10 bytes
  *      Probe serial number          16 bytes
  *      Nano-Gauger serial number     4 bytes 
  *      ID Result                     1 byte  
  * </pre>
  */
    public class RespSimple : AbstractNanoSpyCommandResult
    {
        /// <summary>
        /// Leaves only the common header fields registered, with nothing read.
        /// </summary>
        public RespSimple()
        { }

        /// <summary>
        /// Only the common header is parsed; no field is registered for the bytes listed after the
        /// probe serial.
        /// </summary>
        public RespSimple(byte[] payload)
        {
            Read(payload);
        }
    }
}
