/*
 * Reads an end-of-command report: a status byte, then any number of 4-byte measuring point ids
 * that ended in error. The type can only parse, and GetBytes throws.
 */
using System;
using System.Collections.Generic;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Interface;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults {
    public class EndCommandSBv1 : IPayload {

        public BinEnumByte<EnumCommandStatus> CommandResult { get; private set; }
        public List<BinInt32> MeasuringPointIdWithError { get; private set; }

        public EndCommandSBv1(byte[] data) {
            CommandResult = new BinEnumByte<EnumCommandStatus>();
            MeasuringPointIdWithError = new List<BinInt32>();
            Read(data);
        }

        public void Read(byte[] data) {
            // An empty array is rejected because at least the status byte is required.
            if (data.Length < 1) {
                throw new MessageException("Taille de message insuffisante : " + data.Length);
            }
            int offset = 0;
            CommandResult.FromBin(data, ref offset);
            // Le reste du paquet doit contenir les identifiants des MP avec erreurs :
            int size = (data.Length - 1) / 4;
            for (int i = 0; i < size; i++) {
                BinInt32 mpId = new BinInt32();
                // Each read continues from the offset left by the status byte or by the previous
                // id.
                mpId.FromBin(data, ref offset);
                MeasuringPointIdWithError.Add(mpId);
            }
        }

        /// <summary>
        /// Building this payload is not supported, so any caller must only parse it.
        /// </summary>
        public byte[] GetBytes() {
            throw new NotSupportedException();
        }
    }
}
