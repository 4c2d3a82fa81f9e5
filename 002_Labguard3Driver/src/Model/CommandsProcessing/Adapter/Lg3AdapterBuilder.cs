/*
 * Returns a new Lg3Adapter on each call, exposed only as an ILg3Adapter.
 */
namespace Labguard3Driver.Model.CommandsProcessing.Adapter
{
    internal static class Lg3AdapterBuilder
    {
        public static ILg3Adapter GetInstance()
        {
            return new Lg3Adapter();
        }
    }
}
