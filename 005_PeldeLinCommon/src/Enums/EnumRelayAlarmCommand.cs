/*
 * Command bytes declared out of numeric order. RESET 255 and LED 204 equal the NanoSpy RESET 0xFF
 * and LED 0xCC codes in EnumNanoSpyCommand.
 */
namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Commandes utilisées par le SpyBRIDGE
    /// </summary>
    public enum EnumRelayAlarmCommand : byte
    {
        RESET = 255,
        LED = 204,
        Buzzer = 197,
        DryContact = 198,
        Configuration = 168,
        Tracking = 199,
        State = 166,
        ReadFlash = 202,
        WriteFlash = 203,
        ReadEeprom = 205,
        WriteEeprom = 206,

        AddRemoveSpyBridge = (byte)207
    }
}
