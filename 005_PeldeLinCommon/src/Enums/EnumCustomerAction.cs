
/*
 * Holds byte bit values that can be OR-ed together: HasDocToSign | HasDiscoveryExpired is 5, and
 * all named bits together make 127.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCustomerAction : byte
    {
        Nothing = 0,

        HasDocToSign = 1,

        HasLoRaSpyReadyToUSedExpired = 2,

        HasDiscoveryExpired = 4, // 0100

        Undefined8 = 8,

        Undefined16 = 16,

        Undefined32 = 32,

        Undefined64 = 64,
    }
}
