namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    /// <summary>
    /// Values are fixed from 0x00 to 0x05, so reordering members leaves their numbers unchanged.
    /// </summary>
    public enum ProbeUpdateCategory
    {
        MANUFACTURING = 0x00,  //SerialNumber ou SerialNumberControler
        CONFIG = 0x01,  //Tout le paragraphe "Lg3 Struct Probe" sauf "PlanningSize" / "CyclePhaseIntervalMilli" / "Channel" / "Planning"
        PLANNING = 0x02,  //"PlanningSize" "CyclePhaseIntervalMilli"
        PROGRAM = 0x03,  //"Channel" (Numéro de programme) ou pour générer un nouveau programme
        METRO = 0x04,  //Metrologie ou option "Use metro2 or default"
        EVENT_PROBE_CERTIFICATE2 = 0x05,
    }
}
