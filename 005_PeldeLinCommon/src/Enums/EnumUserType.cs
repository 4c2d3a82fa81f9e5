namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Permet de savoir le profil type de l'utilisateur
    /// </summary>
    [NotI18n]
    public enum EnumUserType : byte
    {
        /// <summary>
        /// Customer is 0, so an unset user type reads as Customer.
        /// </summary>
        Customer = 0,
        Distrib = 1,
        AdminSystem = 2,
        Supervisor = 3,
        DistribReader = 4,
        AdminSystemReader = 5
    }
}
