
/*
 * Byte installer item states 0 to 4, with Available as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLabguardInstallerItemStatus : byte
    {
        Available    = 0,

        ArchivedInOtherCust  = 1,
        Archived = 2,

        ExistingInOtherCust = 3,
        Existing = 4
    }
}
