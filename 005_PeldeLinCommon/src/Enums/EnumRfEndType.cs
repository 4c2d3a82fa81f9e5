namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Types de mode fin des nano/twin
    /// </summary>
    [NotI18n]
    public enum EnumRfEndType : byte
    {
        /// <summary>
        /// Only 1 and 2 are defined, so a zero end type has no member.
        /// </summary>
        RollingMemory = 1,

        FullMemory = 2
    }
}
