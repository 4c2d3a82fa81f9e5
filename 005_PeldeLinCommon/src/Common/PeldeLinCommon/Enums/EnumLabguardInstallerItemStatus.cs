using PeldeLin.Common.Attributes;
using PeldeLin.Common.Helpers;
using PeldeLin.Common.LabguardCrypto;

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
