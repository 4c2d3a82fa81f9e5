
/*
 * Byte export kinds 1 to 3, in the same order and numbering as EnumDistribExportType.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDistributorExportType : byte
    {
        DefaultGateway = 1,
        EquipmentPark = 2,
        GeneralInformation = 3
    }
}
