using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PeldeLin.Binary;
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads.Measures;
using Xunit;

namespace Labguard.Tests.Common
{
    public class MessageTests
    {
        [Fact]
        public void Message_GoesThroughItsBytesAndBack()
        {
            var id = new ClientIdData(true, true, true, Encoding.ASCII.GetBytes("AP-0001"));
            var message = Message.ForDefaultVersion(EnumType.Measure, (byte)EnumSubTypeMeasure.FromLabguard, id, new byte[] { 1, 2, 3 });

            var read = Message.FromBytes(message.GetBytes());

            Assert.Equal(EnumType.Measure, read.Header.EnumType);
            Assert.Equal((byte)EnumSubTypeMeasure.FromLabguard, read.Header.SubType);
            Assert.Equal(id, read.Header.ClientIdData);
            Assert.Equal("AP-0001", read.Header.ClientIdData.IdString);
            Assert.True(read.Header.ClientIdData.NeedAck);
            Assert.Equal(new byte[] { 1, 2, 3 }, read.Payload.GetBytes());
        }

        [Fact]
        public void LabguardMeasure_GoesThroughItsBytesAndBack()
        {
            var date = new DateTime(2024, 3, 5, 10, 20, 30, DateTimeKind.Utc);
            var measure = new LabguardMeasure(11, 22, 33, 2, new List<BinLbgMeasure> { new BinLbgMeasure(date, 21.5f), new BinLbgMeasure(date.AddMinutes(5), -4.25f) });

            var read = new LabguardMeasure(measure.GetBytes());

            Assert.Equal(11u, read.SerialReceiver.Value);
            Assert.Equal(22u, read.SerialTransmitter.Value);
            Assert.Equal(33u, read.SerialOfProbe.Value);
            Assert.Equal(2, read.Measures.Items.Count);
            Assert.Equal(date.AddMinutes(5), read.Measures.Items[1].TimeStamp.DateTime);
            Assert.Equal(-4.25f, read.Measures.Items[1].Lbg3Float.FloatValue);
        }

        [Fact]
        public void FromBytes_RejectsUnknownTypeAndTooLongId()
        {
            var message = Message.ForDefaultVersion(EnumType.Measure, 1, new ClientIdData(true, false, new byte[] { 1 }), new byte[0]);
            var unknownType = message.GetBytes();
            unknownType[0] = 0x90;
            Assert.Throws<MessageException>(() => Message.FromBytes(unknownType));

            var tooLongId = Message.ForDefaultVersion(EnumType.Measure, 1, new ClientIdData(true, false, new byte[25]), new byte[0]).GetBytes();
            Assert.Throws<MessageException>(() => Message.FromBytes(tooLongId));
        }
    }
}
