using System;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Type des incertitudes associé à un model
    /// </summary>
    public enum EnumUncertaintyType : byte
    {
        /// <summary>
        /// Aucune incertitude
        /// </summary>
        None = 0,
        /// <summary>
        /// Une incertitude est calculée à partir des valeurs contenue dans le tableau
        /// </summary>
        Uncertainty = 1,
        /// <summary>
        /// Une incertitude et une erreur de mesure sont calculées
        /// </summary>
        UncertaintyAndError = 2,
        /// <summary>
        /// Les incertitudes sont manuelles (non utilisé)
        /// </summary>
        Manuel = 10
    }
}
