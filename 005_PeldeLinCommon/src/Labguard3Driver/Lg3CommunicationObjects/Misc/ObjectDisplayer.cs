/*
 * Builds a multi-line text of an object's public properties, one "Name: value" line each. Null
 * values print as empty, and a null argument throws.
 */
using System;
using System.Reflection;

namespace Labguard3Driver.Lg3CommunicationObjects.Misc
{
    public static class ObjectDisplayer
    {
        public static string GetString(Object data)
        {
            var props = data.GetType().GetProperties();
            string res = string.Empty;

            foreach (var prop in props)
            {
                var value = prop.GetValue(data, null);
                res += prop.Name + ": " + value?.ToString() + Environment.NewLine;
            }
            return res;
        }
    }
}
