 /*
  * Functional frame kinds; unlike FrameType these are plain values, not flags.
  */
 namespace Labguard3Driver.Model.Common.Entity
{
    public enum FunctionalFrameType
    {
        Request,
        Answer,
        Event,
        AckEvent
    }
}
