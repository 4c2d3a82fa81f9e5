/*
 * Command payload that adds an EndDate timestamp and a Free byte to the base command fields, sent
 * with STANDBY_RADIO. The building constructor passes the caller's DateTime straight to
 * BinTimestamp, with no UTC conversion or range check here, and sets Free to 0. The parsing
 * constructor registers both fields and calls Read.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class StandbyRadio : AbstractNanoSpyCommand
    {        
        public BinTimestamp EndDate { get; set; }
        public BinByte Free { get; set; }

        public StandbyRadio(byte[] bytes)
        {
            EndDate = new BinTimestamp();
            Free = new BinByte(0);
            Register(EndDate, Free);
            Read(bytes);
        }

        public StandbyRadio(short commandId, string modem, string relay, string serial, DateTime endDate)
             : base(commandId, EnumNanoSpyCommand.STANDBY_RADIO, modem, relay, serial)
        {
            EndDate = new BinTimestamp(endDate);
            Free = new BinByte(0);
            Register(EndDate, Free);
        }
    }
 }
