
/*
 * Byte start-page choices 0 to 5; Monitoring is the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumHomePage : byte
    {
        Monitoring = 0,
        System = 1,
        Analyse = 2,
        ConfigDashboard = 3,
        Messagerie = 4,
        MyProfile = 5
    }
}
