/*
 * Returns a new collector whose repository slots are all null.
 */
namespace Labguard3Driver.InstanceCollector
{
    internal class InstanceCollectorBuilder
    {
        public static IInstanceCollector GetInstance()
        {
            return new InstanceCollector();
        }
    }
}
