namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    /// <summary>
    /// Commande dont les paramètres sont décrits dans le fichier de description des commandes LG3
    /// </summary>
    public interface IStructuredCommand
    {
    }
}
