/*
 * Byte group prefixes; each ToString result keeps the trailing underscore of its name.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLdapGroupPrefix : byte
    {
        SYRANIX_PROFILE_ = 1,
        SYRANIX_BATCH_ = 2,
        SYRANIX_ID_ = 3
    }
}
