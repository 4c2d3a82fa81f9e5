/*
 * Names internal applications by byte value. The System import supplies the Obsolete attribute on
 * LogMet, so using that member raises a compiler warning, not an error.
 */
using System;

namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumInternalApp : byte
    {
        /// <summary>
        /// DalrilinWeb = 0 -> 9
        /// </summary>
        SyraNix = 0,


        /// <summary>
        /// applications = 10 -> 29
        /// </summary>
        MyNanoView = 10,
        MyFoodCheck = 11,
        SyraNixAlert = 12,



        /// <summary>
        /// Obsolete = 50 -> 60
        /// </summary>
        [Obsolete("RIP")]
        LogMet = 50
    }
}
