/*
 * Carries a client id as raw payload bytes. `Read` and `GetBytes` store and return the same array
 * reference without copying it, and no length is enforced.
 */
using PeldeLin.Binary;

namespace PeldeLin.Protocol.Dispatcher.Payloads
{
    public class Information02 : IBinObject
    {
        #region Properties
        public byte[] ClientId { get; set; }
        #endregion Properties

        #region Constructor
        public Information02(byte[] clientId)
        {
            ClientId = clientId;
        }
        #endregion Constructor

        #region IBinObject Members
        public void Read(byte[] bytes)
        {
            ClientId = bytes;
        }

        public byte[] GetBytes()
        {
            return ClientId;
        }
        #endregion IBinObject Members
    }
}
