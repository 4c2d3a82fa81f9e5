
/*
 * Byte subscription levels numbered 1 to 3. Zero has no member, so
 * default(EnumCustomerSubscription) is unnamed.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCustomerSubscription : byte
    {
        Initial = 1,
        Serenity = 2,
        Advanced = 3,
    }
}
