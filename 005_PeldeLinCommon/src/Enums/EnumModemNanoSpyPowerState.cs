namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Etat de l'alimentation filaire d'un modem NanoSpy
    /// </summary>
    [NotI18n]
    public enum EnumModemNanoSpyPowerState : byte
    {
        OnBatteryNoChange = 0x00,
        PowerfulNoChange = 0x01,
        /// <summary>
        /// Bit 0x80 marks a change: 0x00 | 0x80 = 0x80 and 0x01 | 0x80 = 0x81.
        /// </summary>
        PowerFailure = 0x00 | 0x80,
        PowerIsBack = 0x01 | 0x80
     }
}
