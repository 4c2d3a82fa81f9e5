/*
 * Contract for payloads that parse from and serialize to bytes.
 */
namespace PeldeLin.Common.Interface
{
    public interface IPayload
    {
        void Read(byte[] bytes);
        byte[] GetBytes();
    }

}
