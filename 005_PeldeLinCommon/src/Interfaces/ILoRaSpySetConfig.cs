using PeldeLin.Binary;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// For LoRaSpy communication with device/server.
    /// </summary>
    public interface ILoRaSpySetConfig
    {
        /// <summary>
        /// It is typed with Bin4Bits rather than int, so its range follows that type.
        /// </summary>
        Bin4Bits ConfigNumber { get; set; }

        /// <summary>
        /// Bytes array to communicate the order to the server.
        /// </summary>
        byte[] GetBytes();
    }
}
