namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    [NotI18n]
    public enum EnumAppEnvironment : byte
    {
        /// <summary>
        /// Android is zero, so an uninitialized value reads as Android.
        /// </summary>
        Android = 0,

        iOS = 1,

        Desktop = 2,

        Web = 3,
    }
}
