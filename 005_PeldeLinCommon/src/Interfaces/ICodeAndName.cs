namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic code name properties
    /// </summary>
    public interface ICodeAndName
    {
        /// <summary>
        /// Code indepedant of Dalrilin Web DB.
        /// </summary>
        string Code { get; }

        /// <summary>
        /// Name of this object.
        /// </summary>
        string Name { get; }

    }
}
