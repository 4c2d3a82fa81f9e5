using System;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Type de seuils possibles
    /// </summary>
    public enum EnumThresholdType : byte
    {
        /// <summary>
        /// Continu, l'alarme monte et descend en fontion de la température
        /// </summary>
        Continuous = 0,
        /// <summary>
        /// Cumulé, l'alarme, monte jusqu'a X minute puis redescend, à la fin de l'alarme l'alarme est snoozée naturellement
        /// </summary>
        Accumulate = 1,
        /// <summary>
        /// DCS, le temps est comptabilisé selon une équation Mkt
        /// </summary>
        Mkt = 2,
        /// <summary>
        /// Pour les contacts d'ouverture 
        /// </summary>
        Opening = 100
    }
}
