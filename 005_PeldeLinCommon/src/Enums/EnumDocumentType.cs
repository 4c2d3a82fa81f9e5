
/*
 * Byte document kinds 1 to 4, then Quality at 8 with 5 to 7 unassigned.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDocumentType : byte
    {
        Metrology = 1,
        Contract = 2,
        Report = 3,
        Intervention = 4,
        Quality = 8
    }
}
