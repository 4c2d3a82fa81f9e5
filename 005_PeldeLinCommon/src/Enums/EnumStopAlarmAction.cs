using System;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Types d'actions pour stopper une alarme
    /// </summary>
    [NotI18n]
    public enum EnumStopAlarmAction : byte
    {
        /// <summary>
        /// Charger en charge
        /// </summary>
        TakeInCharge = 1,
        /// <summary>
        /// Inhiber (snooze)
        /// </summary>
        Snooze = 2,
        /// <summary>
        /// Ack
        /// </summary>
        Ack = 3,
        /// <summary>
        /// Validation de l'alarme
        /// </summary>
        Validate = 4,
        /// <summary>
        /// A member named Obsolete is not the [Obsolete] attribute. It compiles without any warning
        /// on use.
        /// </summary>
        Obsolete = 5
    }
}
