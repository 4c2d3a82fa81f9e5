namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Zone dans laquelle le LoRaSpy est utilisé
    /// </summary>
    public enum EnumZoneLoRa : byte
    {
        /// <summary>France</summary>
        France = 1
    }
}
