namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    /// <summary>
    /// Explicit 0 and 1; RAW is the default of an unset value.
    /// </summary>
    public enum MeasurementRequestType
    {
        RAW = 0,     //Mesure brute (décorrigée)
        CORRECTED = 1,   //Mesure corrigée
    }
}
