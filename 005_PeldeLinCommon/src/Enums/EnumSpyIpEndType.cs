using System;


namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Types de mode fin pour SpyIP
    /// </summary>
    [NotI18n]
    public enum EnumSpyIpEndType : byte
    {
        /// <summary>
        /// Action sur TouchPad
        /// </summary>
        TouchPadAction = (byte)EnumSpyIpStartingType.TouchPadAction,
        /// <summary>
        /// fin programmée à une date donnée
        /// </summary>
        Dated = (byte)EnumSpyIpStartingType.Dated,

        /// <summary>
        /// Non utilisé
        /// </summary>
        ReachedTarget = 12,


        /// <summary>
        /// Fin au remplissage
        /// </summary>
        FullMemory = 13,
        /// <summary>
        /// Fin en mémoire tournante
        /// </summary>
        RollingMemory = 14
    }
}
