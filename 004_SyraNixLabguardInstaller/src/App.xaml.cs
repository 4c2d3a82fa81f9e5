using System.Windows;

namespace PeldeLin.Labguard.Installer
{
    /// <summary>
    /// Application de l'installeur : charge les textes (App.xaml) puis ouvre la fenêtre principale
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow().Show();
        }
    }
}
