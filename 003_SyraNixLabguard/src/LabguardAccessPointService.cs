using Labguard3Driver;
using PeldeLin.Common.Utils;
using System.Configuration;
using System.ServiceProcess;

namespace SyraNix.LabguardAccessPoint
{
    /// <summary>
    /// Service du point d'accès Labguard : appareils Labguard 3 (TCP, LG3) d'un côté, dispatcher SW2P de SyraNix de l'autre
    /// </summary>
    public class LabguardAccessPointService : ServiceBase
    {
        #region Constantes

        // Port d'écoute des appareils Labguard 3 (l'installeur n'a pas de clé pour lui)
        public const int DevicesPort = 4001;

        #endregion


        #region Attributes

        private TcpConnection.TcpConnection tcpConnection;
        private IDriver driver;
        private SW2PClientLabguard sw2pClientLabguard;

        #endregion


        public LabguardAccessPointService()
        {
            ServiceName = "SyraNix_AccessPointLabguard";
        }

        protected override void OnStart(string[] args)
        {
            StorageUtils.Init(new LocalStorage());
            Logger.Start();
            StartAccessPoint(ConfigurationManager.AppSettings["dispatcherAddress"],
                int.Parse(ConfigurationManager.AppSettings["dispatcherPort"]),
                int.Parse(ConfigurationManager.AppSettings["acccessPointId"]),
                DevicesPort);
        }

        protected override void OnStop()
        {
            StopAccessPoint();
            Logger.Stop();
        }

        /// <summary>
        /// Crée et relie le serveur des appareils, le driver LG3 et le client SW2P, puis les démarre
        /// </summary>
        internal void StartAccessPoint(string dispatcherAddress, int dispatcherPort, int accessPointId, int devicesPort)
        {
            Logger.Info("Start access point " + accessPointId + " ; dispatcher " + dispatcherAddress + ":" + dispatcherPort + " ; devices port " + devicesPort);
            CustomLogger customLogger = new CustomLogger();
            CommandCache commandCache = new CommandCache();
            ChannelCache channelCache = new ChannelCache();
            AlarmCache alarmCache = new AlarmCache();

            tcpConnection = new TcpConnection.TcpConnection(devicesPort);
            LabguardCommandsReceiver commandsReceiver = new LabguardCommandsReceiver(customLogger, commandCache, channelCache, alarmCache);
            driver = DriverBuilder.GetInstance(tcpConnection, commandsReceiver, customLogger);
            sw2pClientLabguard = new SW2PClientLabguard(dispatcherAddress, dispatcherPort, accessPointId, commandCache, channelCache);

            sw2pClientLabguard.OnRequestToSend += (sender, command) => driver.SendRequest(command);
            sw2pClientLabguard.OnAckToSend += (sender, message) => sw2pClientLabguard.Send(message);
            commandsReceiver.OnMessageToSend += (sender, message) => sw2pClientLabguard.Send(message);

            driver.Run();
            sw2pClientLabguard.StartSw2pClient();
        }

        internal void StopAccessPoint()
        {
            Logger.Info("Stop access point");
            sw2pClientLabguard.Stop();
            driver.Stop();
        }
    }
}
