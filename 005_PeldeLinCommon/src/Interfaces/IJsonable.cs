namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Dynamic for JSon format (giving an object with tolist() method
    /// </summary>
    public interface IJsonable
    {
        /// <summary>
        /// A dynamic object used to create Json strings.
        /// </summary>
        object Json { get; }
    }
}
