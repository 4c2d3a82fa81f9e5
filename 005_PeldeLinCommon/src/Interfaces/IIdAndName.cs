namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic object's properties
    /// </summary>
    public interface IIdAndName
    {
        /// <summary>
        /// Main key to find entity in DB.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Name of this object.
        /// </summary>
        string Name { get; }
    }
}
