
/*
 * Byte kinds of invoice line, with ModuleSubscription as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumElementInvoiceType : byte
    {
        ModuleSubscription = 0,
        LoRaSubscription = 1,

        Call_SMS_Other = 2
    }
}
