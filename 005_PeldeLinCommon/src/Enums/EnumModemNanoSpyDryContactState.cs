namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Etat du contact sec
    /// </summary>
    public enum EnumModemNanoSpyDryContactState : byte
    {
        /// <summary>
        /// Zero is Off, so an unset dry contact state reads as Off.
        /// </summary>
        Off = 0,
        On = 1
    }
}
