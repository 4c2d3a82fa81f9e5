using System.Collections.Generic;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic object's properties
    /// </summary>
    public interface IIdAndNameNode<T> : IIdAndName where T : IIdAndNameNode<T>
    {
        /// <summary>
        /// Descendants for current node.
        /// </summary>
        IEnumerable<T> Children { get; }
    }
}
