/*
 * Change made to a webhook configuration: create 0, update 1, delete 2.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumWebHookConfigurationType : byte
    {
        Create = 0,
        Update = 1,
        Delete =2
    }
}
