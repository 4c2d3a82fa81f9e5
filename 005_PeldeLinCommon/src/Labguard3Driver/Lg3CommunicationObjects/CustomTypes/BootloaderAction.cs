/*
 * Two reboot targets: 0 reboots into the bootloader and 1 into the firmware.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum BootloaderAction
    {
        RebootToBootloader = 0,
        RebootToFirmware = 1,
    }
}
