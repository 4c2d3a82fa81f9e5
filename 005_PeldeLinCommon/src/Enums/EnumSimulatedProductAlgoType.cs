using System;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Version d'algorithme de simulation produit
    /// </summary>
    public enum EnumSimulatedProductAlgoType : byte
    {
        /// <summary>
        /// Version 1
        /// </summary>
        Version1T1 = 0,

        /// <summary>
        /// Version 2
        /// </summary>
        Version2T1 = 1
    }
}
