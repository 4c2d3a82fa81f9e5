/*
 * Byte codes for the commands a LoRaSpy frame can carry. The members are not declared in numeric
 * order: they range from SetTimestampDifference at 143 to RadioPause at 164.
 */
using System.Dynamic;
using System.Linq.Expressions;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Microsoft.Azure.Storage.Queue;
using Microsoft.Azure.Storage;
using PeldeLin.Common.Enums;
using System.Security.Principal;

namespace PeldeLin.Common.Enums
{
    public enum EnumLoRaSpyCommand : byte
    {

        Led = 147,

        SetConfig = 148,

        SetTimestampDifference = 143,

        CustomPayload = 153,

        RadioPause = 164,

        ReadMeasureFromTo = 163
    }
}
