namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Target (phone number, email address...)
    /// </summary>
    public enum EnumAlertNumberType : byte
    {
        /// <summary>
        /// Zero is Unknown, so an unset field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Email = 1,

        Sms = 2,

        Call = 3
    }
}
