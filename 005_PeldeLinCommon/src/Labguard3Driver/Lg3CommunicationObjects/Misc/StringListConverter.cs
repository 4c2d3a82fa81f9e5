/*
 * Reads and writes lists of zero-terminated ASCII strings stored back to back inside a byte frame,
 * with positions given in bits and divided by 8 to get byte indices.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Labguard3Driver.Lg3CommunicationObjects.Misc
{
    public class StringListConverter
    {
        public static List<string> ReadConfiguration(byte[] frame, int address, int size)
        {
            List<string> result = new List<string>();
            StringBuilder command = new StringBuilder();
            int start = address / 8;
            // The loop scans bytes start through end minus one, which is size/8 - 1 bytes. For
            // example, address 16 and size 64 give start 2 and end 9, so bytes 2 to 8 are scanned.
            int end = start + size / 8 - 1;
            for (int i = start; i < end; i++)
            {
                if (frame[i] != 0)
                    command.Append((char)frame[i]);
                else
                {
                    // A string is kept only when a zero byte ends it. Trailing text without a
                    // terminator is dropped, and runs of zeros add no empty entries.
                    if (command.Length > 0)
                        result.Add(command.ToString());
                    command.Remove(0, command.Length);
                }
            }
            return result;
        }

        public static byte[] WriteConfiguration(byte[] frame, List<string> commands, int address)
        {
            int i = address / 8;
            foreach (var command in commands)
            {
                // Encoding.ASCII gives one byte per character and turns non-ASCII characters into
                // '?'. Bytes are written into the passed frame in place, and a list that runs past
                // its end raises an exception from BlockCopy or the indexer.
                var toWrite = Encoding.ASCII.GetBytes(command);
                Buffer.BlockCopy(toWrite, 0, frame, i, toWrite.Length);
                frame[i + toWrite.Length] = 0;
                i += toWrite.Length + 1;
            }
            return frame;
        }
    }
}
