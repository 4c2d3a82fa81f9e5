/*
 * SpyIP start modes. EnumSpyIpEndType casts TouchPadAction and Dated, so changing them changes
 * that enum too, and it reuses ReachedTarget's value 12.
 */
namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Types de mode de démarrage pour SpyIP
    /// </summary>
    [NotI18n]
    public enum EnumSpyIpStartingType : byte
    {
        Immediate = 1,
        TouchPadAction = 2,
        Dated = 3,

        /// <summary>
        /// Each channel takes a High/Low pair, High = 2n + 2 and Low = 2n + 3; for channel 3 this
        /// gives 8 and 9.
        /// </summary>
        OnOff_Channel_1_High = 4,
        OnOff_Channel_1_Low = 5,

        OnOff_Channel_2_High = 6,
        OnOff_Channel_2_Low = 7,

        OnOff_Channel_3_High = 8,
        OnOff_Channel_3_Low = 9,

        OnOff_Channel_4_High = 10,
        OnOff_Channel_4_Low = 11,

        ReachedTarget = 12

    }
}
