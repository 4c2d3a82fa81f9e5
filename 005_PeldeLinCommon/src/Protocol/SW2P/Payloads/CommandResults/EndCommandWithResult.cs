/*
 * Command results that all begin with a 16-bit command id. The abstract base registers that id in
 * its constructor, and because base constructors run first, the fields a subclass registers always
 * follow the id on the wire. Each subclass here has a parsing constructor, which registers its own
 * fields and then calls Read on the received bytes, and a building constructor, which passes the
 * id to the base and registers filled-in values. Variable-length results work out the size of
 * their trailing part from the payload length before reading.
 */
using System;
using System.Collections.Generic;
using PeldeLin.Binary;


namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults
{
    public abstract class AbstractCommandResult : AbstractBin
    {
        public BinInt16 CommandIdShort { get; set; }


        /// <summary>
        /// Used by parsing constructors: the id starts empty and is filled by the later Read.
        /// </summary>
        public AbstractCommandResult()
        {
            CommandIdShort=new BinInt16();
            
            Register(CommandIdShort);
        }
        /// <summary>
        /// Used by building constructors; the given id is the first value written.
        /// </summary>
        public AbstractCommandResult(short commandId)
        {
            CommandIdShort = new BinInt16(commandId);
            
            Register(CommandIdShort);
        }
    }
    /// <summary>
    /// Carries only the command id, which the base constructor has already registered, so Read
    /// fills just that field.
    /// </summary>
    public class Ack : AbstractCommandResult
    {
        public Ack(byte[] bytes)
        {
            Read(bytes);
        }
        public Ack(short commandId) : base(commandId) { }
    }
    public class ClientNotConnected : AbstractCommandResult
    {
        public ClientNotConnected(byte[] bytes)
        { 
            Read(bytes);
        }

        public ClientNotConnected(short commandId) : base(commandId) { }
    }
    /// <summary>
    /// Layout: the 16-bit command id, then one result byte interpreted as EnumResult.
    /// </summary>
    public class EndCommandWithIdShort : AbstractCommandResult
    {
        public BinEnumByte<EnumResult> Result { get; set; }

        public EndCommandWithIdShort(byte[] data)
        {
            Result = new BinEnumByte<EnumResult>();
            
            Register(Result);
            
            Read(data);


        }
        public EndCommandWithIdShort(short commandId, EnumResult result) : base(commandId)
        {
            Result = new BinEnumByte<EnumResult>(result);
            Register(Result);            
        }

        public enum EnumResult: byte
        {
            Succcess=0x00,
            Failure = 0x01,
            Failure_NanoLinkMemoryFull = 0x02
        }
    }
    public class EndCommandAccessPoint : AbstractCommandResult {
        public BinByte Result { get; private set; }
        public BinList<BinDeviceSerialWithPrefixWithChannel> DevicesWithError { get; private set; }

        public EndCommandAccessPoint(byte[] payload)
        {
            Result = new BinByte();            

            // Bytes left after the id and the result byte belong to the device list; with a 2-byte
            // id and a 1-byte result, a 13-byte payload leaves 10.
            int size = payload.Length - CommandIdShort.GetSize() - Result.GetSize();

            // Each failed-device entry takes 5 bytes, so any remainder throws a MessageException
            // before anything is read.
            if (size % 5 != 0)
            {
                //Taille in correct
                throw new Exceptions.MessageException("La taille n'est pas un multiple de 5 : " + size.ToString());
            }

            // In the example, 10 / 5 gives 2 entries; the list is sized up front so Read knows how
            // many entries to parse.
            int nb = size / 5;
            DevicesWithError = new BinList<BinDeviceSerialWithPrefixWithChannel>(nb);

            Register(Result);
            Register(DevicesWithError);

            Read(payload);
            
        }

        public EndCommandAccessPoint(short commandId, byte hasFailed, string[] serialAndPrefixWithError, byte[] channel) : base(commandId)
        {
            Result = new BinByte(hasFailed);
            
            // With no failed devices, only the result byte is registered and DevicesWithError
            // stays null, so the message is just the id and the result.
            if (serialAndPrefixWithError == null || serialAndPrefixWithError.Length == 0)
            {
                Register(Result);                
                return;
            }
            
            List<BinDeviceSerialWithPrefixWithChannel> devicesError = new List<BinDeviceSerialWithPrefixWithChannel>();
            int i = 0;
            foreach (string serialAndPrefix in serialAndPrefixWithError)
            {
                // channel is indexed in step with the serial list, so it needs at least as many
                // entries as there are serials.
                devicesError.Add(new BinDeviceSerialWithPrefixWithChannel(serialAndPrefix, channel[i]));
                i++;
            }
            DevicesWithError = new BinList<BinDeviceSerialWithPrefixWithChannel>(devicesError);

            Register(Result);
            Register(DevicesWithError);
            
        }
    }
    public class GenericCommandResult : AbstractCommandResult
    {
        public BinByteArray Data  { set; get; }
        public GenericCommandResult(byte[] payload)
        {
            // Everything after the command id is kept as raw bytes; sizing the array from the
            // payload length makes Read consume the rest of the payload.
            Data = new BinByteArray(payload.Length - CommandIdShort.GetSize());
            
            Register(Data);
            
            Read(payload);
        }

        public GenericCommandResult(short commandId, byte[] data) : base(commandId)
        {
            Data = new BinByteArray(data);
            Register(Data);
        }
    }
    public class Progress : AbstractCommandResult
    {
        public BinByte ProgessPourcentage { set; get; }

        public Progress(byte[] data)
        {
            ProgessPourcentage = new BinByte();
            Register(ProgessPourcentage);
            Read(data);
            
            // A value above 99, such as 100 or 255, causes the property to be replaced by a new
            // BinByte holding 99.
            if (ProgessPourcentage.Value > 99)
            {
                ProgessPourcentage = new BinByte(99);
            }
        }
        public Progress(short commandId, byte progessPourcentage) : base(commandId)
        {
            ProgessPourcentage = new BinByte(progessPourcentage);
            Register(ProgessPourcentage);
        }
    }
}
