/*
 * Holds two fixed integer settings, AlarmDateConst and ValidityPeriodConst.
 */
namespace PeldeLin.Common.Utils
{
    public static class MetrologyConfigurationConstants
    {
        /// <summary>
        /// Const values are copied into callers at compile time, so changing them requires
        /// rebuilding those callers.
        /// </summary>
        public const int AlarmDateConst = 30;
        public const int ValidityPeriodConst = 12;
    }
}
