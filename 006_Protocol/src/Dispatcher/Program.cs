using System;
using System.Net;
using System.Threading;

namespace PeldeLin.Protocol.Dispatcher
{
    /// <summary>
    /// Démarrage du dispatcher SW2P : PeldeLin.Protocol.exe [port (13251)] [fichier de config de rétention]
    /// Arrêt : Ctrl-C (SIGINT)
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 13251;
            string configFilePath = args.Length > 1 ? args[1] : null;

            ManualResetEvent stopEvent = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopEvent.Set(); };

            Dispatcher dispatcher = new Dispatcher(IPAddress.IPv6Any, port, configFilePath);
            dispatcher.Start();
            Console.WriteLine("Dispatcher SW2P démarré sur le port " + port);

            stopEvent.WaitOne();
            dispatcher.Stop();
            Console.WriteLine("Dispatcher SW2P arrêté");
        }
    }
}
