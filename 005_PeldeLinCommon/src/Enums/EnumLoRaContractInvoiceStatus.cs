/*
 * Byte invoice states 0 to 4, with InProgress as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLoRaContractInvoiceStatus : byte
    {
        InProgress = 0,
        ExpirationPreAlert = 1,
        ExpirationAlert = 2,
        NeedInvoice = 3,
        Expired = 4
    }
}
