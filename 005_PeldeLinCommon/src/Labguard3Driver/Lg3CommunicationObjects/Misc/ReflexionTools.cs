/*
 * Instantiates the first type in the executing assembly whose short or full name matches, using
 * its parameterless constructor, or returns null when no type matches.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Labguard3Driver.Lg3CommunicationObjects.Misc
{
    public static class ReflexionTools
    {
        public static object CreateInstance(string typeName)
        {
            // Select is lazy, so FirstOrDefault constructs only the first matching type.
            return Assembly.LoadFrom(Assembly.GetExecutingAssembly().Location)
                .GetTypes()
                .Where(type => typeName == type.Name || typeName == type.FullName)
                .Select(type => Activator.CreateInstance(type)).FirstOrDefault();
        }
    }
}
