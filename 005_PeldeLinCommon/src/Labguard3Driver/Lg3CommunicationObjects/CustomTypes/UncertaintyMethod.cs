/*
 * Byte-sized uncertainty methods 0 to 4, with 0 meaning off.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum UncertaintyMethod : byte
    {
        OFF = 0,
        STANDARD = 1,
        GLOBAL = 2,
        CUSTOM = 3,
        UNCERTAINTY_CORRECTED_WITH_ERROR = 4,
    }
}
