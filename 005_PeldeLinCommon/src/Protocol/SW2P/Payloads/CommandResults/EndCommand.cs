/*
 * Payload that carries a one-byte result. One constructor parses it from received bytes. The other
 * builds it from a command id and a result value.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Interface;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults
{
    public class EndCommand : AbstractCommandResult
    {
        public BinByte Result { get; set; }

        /// <summary>
        /// Relies on the base class's parameterless constructor, so no command id is passed in
        /// here.
        /// </summary>
        public EndCommand(byte[] data)
        {
            Result = new BinByte();

            Register(new IBinReadableWritable[]
            {
                Result
            });

            Read(data);
        }

        public EndCommand(Int16 commandId, Byte result) : base(commandId)
        {
            Result = new BinByte(result);

            Register(new IBinReadableWritable[]
            {
                Result
            });
        }
    }

}
