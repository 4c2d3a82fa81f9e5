/*
 * Frame type flags with single bits Request 0x01, Answer 0x02, Data 0x04, Event 0x08, AckEvent
 * 0x10 and KeepAlive 0x20; combined members are their OR, e.g. RequestDataKeepAlive 0x25 = 0x01 |
 * 0x04 | 0x20.
 */
using System;

namespace Labguard3Driver.Lg3Communication.Protocol
{
    [Flags]
    public enum FrameType
    {
        Data = 0x04,
        Request = 0x01,
        RequestKeepAlive = 0x21,
        RequestData = 0x05,
        RequestDataKeepAlive = 0x25,
        Answer = 0x02,
        AnswerData = 0x06,
        Event = 0x08,
        EventData = 0x0C,
        AckEvent = 0x10,
        AckEventKeepAlive = 0x30,
        AckEventData = 0x14,
        AckEventDataKeepAlive = 0x34,
        KeepAlive = 0x20
    }
}
