namespace Labguard3Driver.Lg3Communication.Protocol
{
    public static class FrameTypeComparer
    {
        #region Public methods

        /// <summary>
        /// True only when every bit of frameTypeRef is set in frameType, so a zero reference always
        /// counts as contained.
        /// </summary>
        public static bool Contains(FrameType frameType, FrameType frameTypeRef)
        {
            return (frameType & frameTypeRef) == frameTypeRef;
        }

        /// <summary>
        /// A frame counts as input when it carries the Request bits or the Event bits.
        /// </summary>
        public static bool IsInput(FrameType frameType)
        {
            return Contains(frameType, FrameType.Request) || Contains(frameType, FrameType.Event);
        }

        #endregion
    }
}
