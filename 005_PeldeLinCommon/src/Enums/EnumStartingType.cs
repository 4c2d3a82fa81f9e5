namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Types de mode de démarrage
    /// </summary>
    [NotI18n]
    public enum EnumStartingType : byte
    {
        /// <summary>
        /// Started_Dated and Started_ValueReached are Dated and ValueReached with bit 0x80 set: 1 |
        /// 128 = 129 and 2 | 128 = 130.
        /// </summary>
        Immediate = 0,
        /// <summary>
        /// Strat démarrage à une date données
        /// </summary>
        Dated = 1,
        /// <summary>
        /// Strat démarrage la valeur données
        /// </summary>
        ValueReached= 2,
        PushButton = 3,
        TouchPadAction = 4,

        /// <summary>
        /// OnOff codes here are one higher than in EnumSpyIpStartingType, so channel 1 high is 5
        /// rather than 4.
        /// </summary>
        OnOff_Channel_1_High = 5,
        OnOff_Channel_1_Low = 6,

        OnOff_Channel_2_High = 7,
        OnOff_Channel_2_Low = 8,

        OnOff_Channel_3_High = 9,
        OnOff_Channel_3_Low = 10,

        OnOff_Channel_4_High = 11,
        OnOff_Channel_4_Low = 12,

        /// <summary>
        /// Planifié en cours de route (date données)
        /// </summary>
        Started_Dated = 129,
        /// <summary>
        /// Planifié en cours de route (valeur données)
        /// </summary>
        Started_ValueReached = 130

    }
}
