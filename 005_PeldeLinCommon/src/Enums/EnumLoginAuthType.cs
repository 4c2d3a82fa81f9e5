namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Définit le mode de connexion à utiliser pour avoir accès aux SSOs d'un projet.
    /// 0 => Basic, par défaut, le mot de passe est crypté, et on vérifie l'utilisateur avec nom de connexion + mot de passe
    /// 1 => Mode Code PIN, où l'utilisateur ne peut voir que ces monitorings !
    /// 2 => Annuaire AD "LDAP"
    /// 3 => SSO
    /// </summary>
    public enum EnumLoginAuthType : byte
    {
        /// <summary>
        /// These values must keep the 0-3 numbering, because the summary above documents the modes
        /// by number.
        /// </summary>
        Basic = 0,
        PinCode = 1,
        LDAP = 2,
        SSO = 3
    }
}
