using System;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Type de donnée des paramèters mémoires des appareils
    /// </summary>
    [NotI18n]
    public enum EnumMemoryParamType : byte
    {
        /// <summary>
        /// Values run 0-6 and then 8-9. Since 7 has no member, a cast 7 prints as the number.
        /// </summary>
        Bytes = 0,
        Number = 1,
        StringASCII = 2,
        DateTime = 3,
        /// <summary>Fréquence en Hertz</summary>
        Frequency = 4,
        /// <summary>Résolution 1,10,100 ou 1000</summary>
        Resolution = 5,
        /// <summary>Nombre réel minimum de 2 décimales</summary>
        Real = 6,
        /// <summary>choix 1 parmi N</summary>

        Enumeration = 8,
        Ipaddress = 9

    }
}
