namespace PeldeLin.Common.Interfaces
{
    public interface ITimeSlot
    {
        /// <summary>
        /// minutes depuis début de la journée
        /// </summary>
        short Start { get; }
        /// <summary>
        /// minutes depuis début de la journée
        /// </summary>
        short End { get; }
        bool Active { get; }
        /// <summary>
        /// Program here is never null, unlike the nullable Program on IThreshold.
        /// </summary>
        byte Program { get; }
    }
}
