/*
 * Byte renewal kinds for customer contracts, with NonRenewable as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCustomerContractRenewableType : byte
    {
        NonRenewable = 0,
        Renewable = 1,

        Renewable_WithCommand = 2
    }
}
