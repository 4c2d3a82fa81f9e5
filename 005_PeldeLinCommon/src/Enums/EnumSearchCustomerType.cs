/*
 * Fields a customer search can match on, spaced 0, 1, 10, 20, 30.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumSearchCustomerType : byte
    {
        Nom = 0,
        Msid = 1,
        Reference = 10,
        SerialNumber = 20,
        State = 30
    }
}
