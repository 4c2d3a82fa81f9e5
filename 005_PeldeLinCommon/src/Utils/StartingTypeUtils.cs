/*
 * Declares an empty internal class that has no members.
 */
namespace PeldeLin.Common.Utils
{
    class StartingTypeUtils
    {
    }
}
