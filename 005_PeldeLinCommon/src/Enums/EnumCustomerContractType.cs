
/*
 * Byte contract kinds spaced by ten with 30 skipped; StandardWithSignature is the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCustomerContractType : byte
    {
        StandardWithSignature = 0,
        StandardWithoutSignature = 10,
        NoStandart = 20,
        Discovery = 40,
    }
}
