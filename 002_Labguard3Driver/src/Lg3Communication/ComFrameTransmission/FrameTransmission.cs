/*
 * Byte stuffing for the serial link: a frame goes out as 0xC0, the payload, then 0xC1, and any
 * payload byte equal to 0xC0, 0xC1 or 0x7C is replaced by 0x7C followed by that byte XORed with
 * 0x20. Send produces one encoded byte per call, driven by the position kept in EmissionState, and
 * EncapsulateFrame loops it into an array; Receive consumes one byte per call, keeping progress in
 * ReceptionState, and reports when a frame closes.
 */
using System;
using System.Collections.Generic;

namespace Labguard3Driver.Lg3Communication.ComFrameTransmission
{
    /// <summary>
    /// Progress of Send across calls: SizeOfFrame is -1 before the start byte and after the end
    /// byte, otherwise the index of the next payload byte.
    /// </summary>
    public struct EmissionState
    {
        public byte LastByteSent;

        public int SizeOfFrame;
    }

    public struct RadioReceptionFrame
    {
        public ushort Address;

        public CommunicationFrame Frame;

        public byte Rssi;
    }

    /// <summary>
    /// Decoder progress for one stream; the caller must allocate Data with at least 230 bytes,
    /// since Receive writes up to index 229.
    /// </summary>
    public struct ReceptionState
    {
        public bool FrameInReception;

        public byte LastByteReceived;

        public byte Size;

        public byte[] Data;
    }
    internal static class FrameTransmission
    {
        private const byte BeginOfFrame = 0xC0;

        private const byte EndOfFrame = 0xC1;

        private const byte EscapeCharacter = 0x7C;

        private const byte XorCharacter = 0x20;

        /// <summary>
        /// Worst case is 230 payload bytes that all need escaping: 2 × 230 + 2 = 462 bytes, which
        /// fits this 500-byte buffer.
        /// </summary>
        private const int MaximumEncapsulatedSize = 500;

        public static byte[] EncapsulateFrame(CommunicationFrame communicationFrame)
        {
            var config = new EmissionState
                         {
                             // This will be the indicator if the frame is completely sent
                             SizeOfFrame = -1
                         };

            var localArray = new byte[MaximumEncapsulatedSize];
            var arrayIndex = 0;

            // Send hands back a byte on every call, so the do-while stores it first, then stops
            // once SizeOfFrame has wrapped back to -1 after the end byte.
            do
            {
                byte byteToSend = 0;
                Send(ref byteToSend, ref config, communicationFrame);
                localArray[arrayIndex] = byteToSend;
                arrayIndex++;
            }
            while (arrayIndex < MaximumEncapsulatedSize && config.SizeOfFrame >= 0);

            var completeFrame = new byte[arrayIndex];

            Buffer.BlockCopy(localArray, 0, completeFrame, 0, arrayIndex);

            return completeFrame;
        }

        public static List<byte[]> EncapsulateFrames(List<CommunicationFrame> communicationFrames)
        {
            List<byte[]> frames = new List<byte[]>();

            foreach (var communicationFrame in communicationFrames)
            {
                frames.Add(EncapsulateFrame(communicationFrame));
            }

            return frames;
        }

        /// <summary>
        /// Feeds one received byte to the decoder and returns true only for the 0xC1 that closes a
        /// frame in progress; Size and Data then hold the decoded payload.
        /// </summary>
        public static bool Receive(byte byteReceived, ref ReceptionState config)
        {
            var receptionFrameFinished = false;

            // A start byte restarts the frame, discarding any partial one, even in mid-frame.
            if (byteReceived == BeginOfFrame)
            {
                config.FrameInReception = true;
                config.Size = 0;
                config.Data.Initialize();
            }
            else if (config.FrameInReception)
            {
                if (byteReceived == EndOfFrame)
                {
                    receptionFrameFinished = true;
                    config.FrameInReception = false;
                }
                else
                {
                    // The escape byte itself is not stored; LastByteReceived remembers it so the
                    // following byte is XORed back, e.g. 0x7C 0xE0 decodes to 0xC0.
                    if (byteReceived != EscapeCharacter)
                    {
                        // Bytes beyond 230 are silently discarded while the frame stays open.
                        if (config.Size < CommunicationFrame.MaximumSize)
                        {
                            var newData = byteReceived;

                            if (config.LastByteReceived == EscapeCharacter)
                            {
                                newData = (byte)(newData ^ XorCharacter);
                            }

                            config.Data[config.Size] = newData;
                            config.Size++;
                        }
                    }
                }
            }

            // Updated for every byte, including those outside a frame, so the escape check always
            // sees the byte just before.
            config.LastByteReceived = byteReceived;
            return receptionFrameFinished;
        }

        /// <summary>
        /// This method encapsulates the frame in a BeginOfFrame - EndOfFrame, modifies the frame with an (without XOR) escaping character if a BeginOfFrame/EndOfFrame/EscapeCharacter
        /// is found in the frame and modifies this byte with a BitWise - Exclusive OR(XOR) operation to let the byte not be found next time.
        /// </summary>
        /// <param name="byteToSend">The next byte of the frame to serialize, with UART encapsulation.</param>
        /// <param name="config">Configuration used to store variables.</param>
        /// <param name="frame">Byte array to serialize.</param>
        /// <returns>Always true.</returns>
        public static bool Send(ref byte byteToSend, ref EmissionState config, CommunicationFrame frame)
        {
            // Trace for payload 41 C0 with Size 2: successive calls yield C0, 41, 7C, E0, C1, and
            // then SizeOfFrame resets to -1.
            if (config.SizeOfFrame <= frame.Size)
            {
                if (config.SizeOfFrame < 0)
                {
                    byteToSend = BeginOfFrame;
                    config.SizeOfFrame = 0;
                }
                else if (config.SizeOfFrame == frame.Size)
                {
                    byteToSend = EndOfFrame;
                    // This is needed to let the function stop returning values
                    config.SizeOfFrame++;
                }
                else
                {
                    byteToSend = frame.Data[config.SizeOfFrame];

                    // The index advances only on the second half of an escape pair, so the same
                    // payload byte is read twice: once to emit 0x7C, once to emit its XORed form.
                    if (config.LastByteSent == EscapeCharacter)
                    {
                        byteToSend = (byte)(byteToSend ^ XorCharacter);
                        config.SizeOfFrame++;
                    }
                    else if (byteToSend == EscapeCharacter || byteToSend == BeginOfFrame || byteToSend == EndOfFrame)
                    {
                        byteToSend = EscapeCharacter;
                    }
                    else
                    {
                        config.SizeOfFrame++;
                    }
                }

                config.LastByteSent = byteToSend;
            }

            // Once the end byte has pushed SizeOfFrame past Size, resetting it to -1 marks
            // completion and lets the same state encode another frame.
            if (config.SizeOfFrame > frame.Size)
            {
                config.SizeOfFrame = -1;
            }

            return true;
        }
    }
}
