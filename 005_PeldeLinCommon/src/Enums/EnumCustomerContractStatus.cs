
/*
 * Byte contract states spaced in tens, with ContractFinishingRelance at 11 right after
 * ContractFinishing, and CustomerToDelete at 99.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCustomerContractStatus : byte
    {
        InProgress = 0,

        ContractFinishing = 10,
        ContractFinishingRelance = 11,

        ContractFinished = 20,
      
        NeedInvoice = 30,

        CustomerToDelete = 99

    }
}
