/*
 * Exposes the binary form of a query as a byte array.
 */
using PeldeLin.Binary;
using PeldeLin.Common.DataArchive.Models;

namespace PeldeLin.Common.DataArchive.Queries
{
    public interface IQuery
    {
        byte[] GetBytes();
    }
}
