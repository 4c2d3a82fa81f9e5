/*
 * Byte distributor kinds; DirectCustomers is the zero default, and NotInvoice stands apart at 20.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDistributorType : byte
    {
        DirectCustomers = 0, 
        CertifiedDistributor = 1,

        NotInvoice = 20
    }
}
