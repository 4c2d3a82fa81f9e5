namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Etat du Buzzer
    /// </summary>
    public enum EnumModemNanoSpyBuzzerState : byte
    {
        /// <summary>
        /// Off is 0, so a default-initialised state reads as Off.
        /// </summary>
        Off = 0,
        On = 1
    }
}
