/*
 * Declares an internal class with no members in the common utilities namespace.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Utils
{
    internal class EndingTypeUtils
    {
    }
}
