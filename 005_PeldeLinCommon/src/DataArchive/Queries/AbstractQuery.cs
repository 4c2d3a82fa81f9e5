/*
 * Base for queries that carry a one-byte query type. The type is registered in the base
 * constructor, so it comes before the items that derived constructors register.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.DataArchive.Queries
{
    public abstract class AbstractQuery : AbstractBin, IQuery
    {
        public BinEnumByte<EnumQueryType> QueryType { get; }

        protected AbstractQuery(EnumQueryType table)
        {
            QueryType = new BinEnumByte<EnumQueryType>(table);
            Register(QueryType);
        }
    }
}
