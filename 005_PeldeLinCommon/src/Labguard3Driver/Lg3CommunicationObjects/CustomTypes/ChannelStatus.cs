/*
 * Channel states: 0 absent, 1 mounted but inactive, 2 mounted and active.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum ChannelStatus
    {
        ABSENTE = 0,
        MOUNT_INACTIVE = 1,
        MOUNT_ACTIVE = 2,
    }
}
