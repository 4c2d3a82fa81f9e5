
/*
 * Orders command states by number: waiting and transfer states below 99, success states 100 and
 * 101 between the NotI18n markers 99 and 199, and failure states from 200 up to Timeout at 255,
 * the byte maximum.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCommandStatus : byte
    {
        New = 0,

        Waiting = 5,

        WaitingDevice = 6,

        SentToTarget = 10,

        AckedByTarget = 15,

        InProgress = 20,

        [NotI18n]
        START_ENDED_CMD_WITH_SUCCESS = 99,

        Success = 100,
        Sent = 101,


        [NotI18n]
        START_ENDED_CMD_WITH_FAILURE = 199,

        Failure = 200,

        ClientNotConnected = 201,

        NoAlarmToAck = 202,

        NoMeasuringPoint = 203,

        Canceled = 204,

        Timeout = 255

    }
}
