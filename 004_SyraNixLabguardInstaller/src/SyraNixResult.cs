/*
 * Carries the outcome of a server call back to the installer pages: a success flag, messages to
 * display and an optional typed result.
 */
using System.Collections.Generic;

namespace PeldeLin.Labguard.Installer
{
    class SyraNixResult<T>
    {
        public bool IsOk { get; set; }
        public IEnumerable<string> Messages { get; set; }
        public T ResultObject { get; set; }

        public SyraNixResult() { }
        /// <summary>
        /// The shorter constructors leave Messages null and ResultObject at default(T), which is
        /// null for reference types.
        /// </summary>
        public SyraNixResult(bool isOk) : this(isOk, null, default(T)) { }
        public SyraNixResult(bool isOk, IEnumerable<string> messages) : this(isOk, messages, default(T)) { }
        public SyraNixResult(bool isOk, IEnumerable<string> messages, T resultObject)
        {
            IsOk = isOk;
            Messages = messages;
            ResultObject = resultObject;
        }
    }
}
