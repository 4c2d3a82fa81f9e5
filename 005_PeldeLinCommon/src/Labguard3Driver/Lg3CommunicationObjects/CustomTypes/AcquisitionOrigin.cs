/*
 * Numeric codes 0 to 7 naming where an acquisition originated, such as a cycle, a manual request
 * or a mission.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum AcquisitionOrigin
    {
        Acquisition = 0,
        Cycle = 1,
        Manual = 2,
        Calibration = 3,
        Start = 4,
        ControlPoint = 5,
        Acclimating = 6,
        Mission = 7,
    }
}
