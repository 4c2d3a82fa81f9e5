namespace PeldeLin.Binary
{
    /// <summary>
    /// Is an object is stored in binary format
    /// </summary>
    public interface IBinObject
    {
        /// <summary>
        /// Read takes the whole byte array; no offset or length is passed.
        /// </summary>
        void Read(byte[] bytes);

        /// <summary>
        /// Use for queries and responses. Differs from Updates.
        /// </summary>
        /// <returns></returns>
        byte[] GetBytes();
    }
}
