/*
 * Implements the frame layer of the protocol. A message body is a status byte, a command count,
 * and then, for each command, a type byte followed by its data. BuildFrame writes such a body and
 * Analyze parses one back, sizing each command's data through CommandFactory.
 * BuildCommunicationFrame slices a body into frames of at most 230 bytes, each with a 6-byte
 * header and a 2-byte CRC tail from UpdateCrc; CheckCrc verifies that tail on receipt.
 */
namespace Labguard3Driver.Lg3Communication.Protocol
{
    #region using

    using System;
    using System.Collections.Generic;

    using ComFrameTransmission;
    using Lg3CommunicationObjects.LabguardCommands;

    #endregion

    public static class ProtocolTools
    {
        #region Public constant

        public const byte CommandTypeLength = 1;

        /// <summary>
        /// Starting value for UpdateCrc, with all sixteen bits set.
        /// </summary>
        public const ushort CrcInit = 65535;

        public const byte FrameTailSize = 2;

        /// <summary>
        /// Number of command slots and data slots that Analyze allocates for one body.
        /// </summary>
        public const int MaxCommandsByFrame = 26;

        /// <summary>
        /// Size of the scratch buffers and reassembly buffers used for a whole message body.
        /// </summary>
        public const int MaximumFrameSize = 4000000;

        public const int FrameIndexPosition = 5;
        public const int FrameTypePosition = 0;
        public const int SerialNumberPosition = 1;

        #endregion

        #region Public methods

        /// <summary>
        /// Writes the type at byte 0, the four serial number bytes in BitConverter's byte order at
        /// bytes 1 to 4, and the index at byte 5. Returns 6, the header length.
        /// </summary>
        public static byte AddFrameHeader(byte[] frame, FrameType type, uint serialNumber, byte index)
        {
            frame[FrameTypePosition] = (byte)type;
            var serialNumberBytes = BitConverter.GetBytes(serialNumber);
            Buffer.BlockCopy(serialNumberBytes, 0, frame, SerialNumberPosition, serialNumberBytes.Length);
            frame[FrameIndexPosition] = index;
            return 6;
        }

        /// <summary>
        /// Writes the CRC low byte first, then the high byte, and returns the tail length of 2.
        /// </summary>
        public static byte AddFrameTail(byte[] frame, byte position, ushort crc)
        {
            frame[position] = (byte)crc;
            frame[position + 1] = (byte)(crc >> 8);
            return FrameTailSize;
        }

        /// <summary>
        /// Returns OK only when all CmdNumber commands were parsed. On IncompleteFrame,
        /// InvalidCommand or an error status from the header, frameContent holds the commands read
        /// so far. This is why a caller can analyze the same body again once more bytes have been
        /// merged.
        /// </summary>
        public static FrameStatus Analyze(byte[] frame, ushort frameSize, bool isInputFrame, bool isClient, out FrameContent frameContent)
        {
            FrameStatus status = FrameStatus.OK;
            frameContent.Commands = new Lg3CommandType[MaxCommandsByFrame];
            frameContent.Data = new byte[MaxCommandsByFrame][];
            frameContent.CommandHeader.Status = FrameStatus.NoAnswer;
            frameContent.CommandHeader.CmdNumber = 0;

            // No data
            if (frameSize == 0)
            {
                return FrameStatus.NoAnswer;
            }

            // Byte 0 holds the sender's status and byte 1 the number of commands. Any status other
            // than OK or IncompleteFrame is returned as it is, without parsing.
            frameContent.CommandHeader.Status = (FrameStatus)frame[0];
            frameContent.CommandHeader.CmdNumber = frame[1];

            if (frameContent.CommandHeader.Status != FrameStatus.IncompleteFrame && frameContent.CommandHeader.Status != FrameStatus.OK)
            {
                return frameContent.CommandHeader.Status;
            }

            // position = 2 because frame des not contain frame type
            int position = 2;

            for (int i = 0; i < frameContent.CommandHeader.CmdNumber; i++)
            {
                if (position >= frameSize)
                {
                    status = FrameStatus.IncompleteFrame;
                    break;
                }

                frameContent.Commands[i] = (Lg3CommandType)frame[position];
                // A command byte is accepted only if it is below the number of names in
                // Lg3CommandType.
                if ((byte)frameContent.Commands[i] >= Enum.GetNames(frameContent.Commands[i].GetType()).Length)
                {
                    status = FrameStatus.InvalidCommand;
                    break;
                }

                // frame must contains at least one byte: the command
                if (position + 1 > frameSize)
                {
                    status = FrameStatus.IncompleteFrame;
                    break;
                }

                position++;

                Lg3CommandType commandType = frameContent.Commands[i];
                // The size of the fixed part is the command's input size or output size, chosen by
                // isInputFrame.
                ushort dataSize = GetDataSize(commandType, isInputFrame);

                // Frame must contains all data
                if (position + dataSize > frameSize)
                {
                    status = FrameStatus.IncompleteFrame;
                    break;
                }

                // Only the client side parses a variable-length tail; otherwise every command uses
                // its fixed size alone.
                if (isClient)
                {
                    // Frame contains scalable data
                    if (IsCommandScalable(commandType))
                    {
                        // For variable-length commands, the element count is stored in the last
                        // one or two bytes of the fixed part; any other count size leaves the
                        // count at 0.
                        var countSize = CommandFactory.GetCountSize(commandType);
                        ushort countValue = 0;
                        switch (countSize)
                        {
                            case 1:
                                countValue = frame[position + dataSize - countSize];
                                break;
                            case 2:
                                countValue = BitConverter.ToUInt16(frame, position + dataSize - countSize);
                                break;
                            default:
                                break;
                        }

                        // Element size is in bits, so the tail length is count times element size
                        // divided by 8, rounded up. For example, 3 elements of 12 bits give 36
                        // bits: 4 whole bytes plus one for the remaining 4 bits, 5 bytes.
                        int scalableSize = countValue * CommandFactory.GetElementSize(frameContent.Commands[i])/8;
                        if (countValue * CommandFactory.GetElementSize(frameContent.Commands[i])%8 != 0)
                        {
                            scalableSize++;
                        }

                        // Frame must contains all data
                        if (position + scalableSize + dataSize > frameSize)
                        {
                            status = FrameStatus.IncompleteFrame;
                            break;
                        }

                        // The stored data keeps the fixed part and its tail together in one array.
                        frameContent.Data[i] = new byte[dataSize + scalableSize];

                        Buffer.BlockCopy(frame, position, frameContent.Data[i], 0, (dataSize + scalableSize));
                        position += (dataSize + scalableSize);
                    }
                    // Frame contains unscalable data
                    else
                    {
                        frameContent.Data[i] = new byte[dataSize];

                        Buffer.BlockCopy(frame, position, frameContent.Data[i], 0, dataSize);
                        position += dataSize;
                    }
                }
                else
                {
                    frameContent.Data[i] = new byte[dataSize];

                    Buffer.BlockCopy(frame, position, frameContent.Data[i], 0, dataSize);
                    position += dataSize;
                }
            }

            return status;
        }

        /// <summary>
        /// Each frame uses a 230-byte buffer: 6 header bytes, up to 222 payload bytes and 2 CRC
        /// bytes. A 500-byte body gives three frames carrying 222, 222 and 56 bytes, and frameIndex
        /// goes up three times. An empty body still gives one frame with only a header and a CRC.
        /// </summary>
        public static List<CommunicationFrame> BuildCommunicationFrame(byte[] sendFrame, ushort sendFrameSize, uint serialNumber, bool isClient, FrameType frameType, ref byte frameIndex)
        {
            var list = new List<CommunicationFrame>();
            bool sendHeader = true;
            ushort sentData = 0;

            do
            {
                var comFrame = new CommunicationFrame {Data = new byte[230]};

                // Only the first frame carries frameType; later frames carry a Data variant of it,
                // so the receiver can tell continuations apart.
                if (sendHeader)
                {
                    frameIndex++;

                    comFrame.Size = AddFrameHeader(comFrame.Data, frameType, serialNumber, frameIndex);

                    sendHeader = false;
                }
                else
                {
                    FrameType type;
                    // On the client, continuations of Request or RequestKeepAlive become
                    // RequestData and any other type becomes RequestDataKeepAlive. Otherwise,
                    // Answer becomes AnswerData and anything else becomes EventData.
                    if (isClient)
                    {
                        type = frameType == FrameType.Request || frameType == FrameType.RequestKeepAlive
                                   ? FrameType.RequestData
                                   : FrameType.RequestDataKeepAlive;
                    }
                    else
                    {
                        type = frameType == FrameType.Answer ? FrameType.AnswerData : FrameType.EventData;
                    }

                    frameIndex++;

                    comFrame.Size = AddFrameHeader(comFrame.Data, type, serialNumber, frameIndex);
                }

                var readData = GetNextData(sendFrame, sendFrameSize, 222, sentData, comFrame.Data, comFrame.Size);

                comFrame.Size += readData;
                sentData += readData;

                // The CRC covers the header and the payload, and is appended right after them.
                var crc = UpdateCrc(comFrame.Data, comFrame.Size, CrcInit);
                comFrame.Size += AddFrameTail(comFrame.Data, comFrame.Size, crc);

                // Copies into an array of the exact frame length, so the 230-byte working buffer
                // is not sent whole.
                var frame = new CommunicationFrame {Data = new byte[comFrame.Size], Size = comFrame.Size};
                Buffer.BlockCopy(comFrame.Data, 0, frame.Data, 0, frame.Size);

                list.Add(frame);
            }
            while (sentData < sendFrameSize);

            return list;
        }

        /// <summary>
        /// Byte 0 is written as 0; this is the slot Analyze reads as the header status.
        /// Variable-length commands copy their whole data array, while fixed ones copy exactly
        /// their declared size, so that array must be at least that long. Returns the body length.
        /// </summary>
        public static ushort BuildFrame(byte[] frame, bool isInputFrame, byte numberOfCommands, Lg3CommandType[] commands, byte[][] data)
        {
            frame[0] = 0;
            frame[1] = numberOfCommands;
            ushort position = 2;

            for (int i = 0; i < numberOfCommands; i++)
            {
                frame[position] = (byte)commands[i];
                position++;
                ushort size;
                // Variable size data
                if (IsCommandScalable(commands[i]))
                {
                    size = (ushort)data[i].Length;
                }
                // Fixed size data
                else
                {
                    size = GetDataSize(commands[i], isInputFrame);
                }
                Buffer.BlockCopy(data[i], 0, frame, position, size);
                position += size;
            }

            return position;
        }

        /// <returns>true if crc is valid, false if crc is not valid</returns>
        public static bool CheckCrc(byte[] data)
        {
            // The last two bytes hold the stored CRC, and the CRC is computed again over every
            // byte before them.
            var frameCrc = UpdateCrc(data, (byte)(data.Length - 2), CrcInit);
            var crc = BitConverter.ToUInt16(data, data.Length - 2);
            return frameCrc == crc;
        }

        public static ushort GetDataSize(Lg3CommandType command, bool isInputFrame)
        {
            return isInputFrame ? CommandFactory.GetInputSize(command) : CommandFactory.GetOutputSize(command);
        }

        public static byte GetNextData(byte[] buffer, ushort bufferSize, ushort maxSize, ushort position,
            byte[] data, byte dataPosition)
        {
            // Copies the smaller of maxSize and the bytes left after position. For bufferSize 500,
            // position 444 and maxSize 222, it copies 56.
            var sizeToRead = bufferSize - position > maxSize ? maxSize : bufferSize - position;
            Buffer.BlockCopy(buffer, position, data, dataPosition, sizeToRead);
            return (byte)sizeToRead;
        }

        public static uint GetSerialNumber(byte[] frame)
        {
            // The serial number sits at bytes 1 to 4, after the type byte, as written by
            // AddFrameHeader.
            return BitConverter.ToUInt32(frame, 1);
        }

        public static bool IsCommandScalable(Lg3CommandType command)
        {
            // Builds a command instance through CommandFactory on every call.
            return CommandFactory.GetElementSize(command) != 0;
        }

        /// <summary>
        /// Processes size bytes from the start of frame, folding each one into crc with shifts and
        /// XORs instead of a lookup table. Start with CrcInit, and pass the result back in to
        /// continue over more data.
        /// </summary>
        public static ushort UpdateCrc(byte[] frame, byte size, ushort crc)
        {
            const ushort P_CCITT = 0x1021;

            for (int i = 0; i < size; i++)
            {
                var data = frame[i];
                var crcLow = (byte)crc;
                byte crcHigh = (byte)(crc >> 8);
                data ^= (byte)(crcLow);
                data ^= (byte)((data << 4) & 0xF0);
                crc = (ushort)(((data << 8) | crcHigh) ^ ((data >> 4) & 0x0F) ^ ((data << 3)));
            }

            return crc;
        }

        #endregion
    }
}
