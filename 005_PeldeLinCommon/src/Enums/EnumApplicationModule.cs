namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumApplicationModule : byte
    {
        /// <summary>
        /// Values are every prime from 11 to 67 in order; the next prime after 67 is 71.
        /// </summary>
        Maintenance = 11,

        Map = 13,

        SyraNixAlert = 17,

        NotUsed_2 = 19,

        Mobility = 23,

        Energy = 29,

        WebService = 31,

        Geoloc = 37,

        Fdck = 41,

        Metrology = 43,

        Gauging_Level1 = 47,

        Gauging_Level2 = 53,

        Module13 = 59,

        Module14 = 61,

        AuthWithLDAP = 67,
    }
}
