namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    /// <summary>
    /// Type personnalisé décrit dans le fichier de description des commandes LG3
    /// </summary>
    public interface ICustomType
    {
    }
}
