namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Définit le niveau de sécurité pour le serveur smtp (None, SSL, NTLM)
    /// </summary>
    [NotI18n]
    public enum EnumSmtpSecurity : byte
    {
        /// <summary>
        /// None is 0, the value an unset setting takes.
        /// </summary>
        None = 0,
        SSL = 1,
        NTLM = 2
    }
}
