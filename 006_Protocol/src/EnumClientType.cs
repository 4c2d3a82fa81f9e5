/*
 * Byte codes for client kinds; `RemoteWatcher`, `ServerTask` and `WebServer` are routed as server
 * clients.
 */
namespace PeldeLin.Protocol
{
    public enum EnumClientType : byte
    {
        RemoteWatcher = 0x00,
        ServerTask = 0x01,
        AccessPointDalrilin = 0x02,
        NanoSpyModem =0x03,
        WebServer=0x04,
        Labguard = 0x05,
        Undefined  = 0xFF
    }
}
