/*
 * Byte customer states; each _WithIntervention member is its plain form plus 100, so Active 1
 * becomes 101.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCustomerStatus : byte
    {
        InInstallation = 0,
        Active = 1,
        Inactive = 2,

        InInstallation_WithIntervention = 100,
        Active_WithIntervention = 101,
        Inactive_WithIntervention = 102,
    }
}
