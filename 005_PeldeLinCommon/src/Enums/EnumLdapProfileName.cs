
/*
 * Int profile names 0 to 4, whose ToString results are the upper-case names.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLdapProfileName : int
    {
        ADMIN = 0,
        BATCHMANAGER = 1,
        BATCHUSER = 2,
        METROLOG = 3,
        READER = 4
    }
}
