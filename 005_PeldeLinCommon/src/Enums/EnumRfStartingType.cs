namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Types de mode de démarrage
    /// </summary>
    [NotI18n]
    public enum EnumRfStartingType : byte
    {
        Immediate = 1,
        PushButton = 2,
        /// <summary>
        /// Strat démarrage à une date données
        /// </summary>
        Dated = 3,
        /// <summary>
        /// Codes 4 and 5 equal the OnOff_Channel_1 codes of EnumSpyIpStartingType, but not those of
        /// EnumStartingType.
        /// </summary>
        OnOff_Channel_1_High = 4,
        OnOff_Channel_1_Low = 5
    }
    
}
