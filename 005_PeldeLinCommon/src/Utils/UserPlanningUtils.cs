namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Each value is the end of a day in weekly minutes: day n ends at n * 1440. End_Sunday equals
    /// PlanningUtil.NB_MINUTES_PER_WEEK. PlanningUtil.GetEndTime shows these values as 23:59.
    /// </summary>
    public class UserPlanningUtils
    {
        /// <summary>
        /// 00:00:00 correspond to 0
        /// 23:59:59 correspond to 1440
        /// </summary>
        public const short End_Monday = 1440;

        /// <summary>
        /// 00:00:00 correspond to 1440
        /// 23:59:59 correspond to 2880
        /// </summary>
        public const short End_Thuesday = 2880;

        /// <summary>
        /// 00:00:00 correspond to 2880
        /// 23:59:59 correspond to 4320
        /// </summary>
        public const short End_Wednesday = 4320;

        /// <summary>
        /// 00:00:00 correspond to 4320
        /// 23:59:59 correspond to 5760
        /// </summary>
        public const short End_Thursday = 5760;

        /// <summary>
        /// 00:00:00 correspond to 5760
        /// 23:59:59 correspond to 7200
        /// </summary>
        public const short End_Friday = 7200;

        /// <summary>
        /// 00:00:00 correspond to 7200
        /// 23:59:59 correspond to 8640
        /// </summary>
        public const short End_Saturday = 8640;

        /// <summary>
        /// 00:00:00 correspond to 8640
        /// 23:59:59 correspond to 10080
        /// </summary>
        public const short End_Sunday = 10080;
    }
}
