
/*
 * Byte invoice kinds 0 to 3, with Inital as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumInvoiceType : byte
    {
        //Standard
        Inital = 0,
        Renewal = 1,

        AnnualInvoice = 2,


        //Modification
        Modification = 3
    }
}
