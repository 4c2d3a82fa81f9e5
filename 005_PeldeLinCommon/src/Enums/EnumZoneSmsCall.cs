namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Zone dans laquelle l'envoi SMS ou le passage d'un appel vocal à lieu
    /// </summary>
    public enum EnumZoneSmsCall : byte
    {
        /// <summary>
        /// France, Belgique, l'Espagne ou l'Italie
        /// </summary>
        Zone1 = 1,

        /// <summary>
        /// Canada, les Etats Unis, le Groenland ou le Mexique
        /// </summary>
        Zone2 = 2,

        /// <summary>
        /// Le reste du monde !
        /// </summary>
        Zone3 = 3

    }
}
