/*
 * Periods offered by the API, each value being the duration in seconds. For example, _1h30m = 5400
 * = 90 × 60, and casting a member to int gives the seconds.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumPeriodForApi : int
    {
        _1m = 60,
        _2m = 120,
        _3m = 180,
        _5m = 300,
        _10m = 600,
        _15m = 900,
        _20m = 1200,
        _30m = 1800,
        _45m = 2700,
        _1h = 3600,
        _1h30m = 5400,
        _2h = 7200,
        _3h = 10800,
        _4h = 14400,
        _6h = 21600,
        _8h = 28800,
        _12h = 43200,
        _24h = 86400
    }
}
