using Labguard3Driver;
using PeldeLin.Common.Utils;

namespace SyraNix.LabguardAccessPoint
{
    /// <summary>
    /// Logger du driver Labguard 3 et du point d'accès, au-dessus du Logger commun
    /// </summary>
    class CustomLogger : ILogger
    {
        #region Constantes

        // Fichier des trames échangées avec les appareils
        private const string CommunicationFileName = "Lg3Communication";

        #endregion


        #region ILogger

        public void Debug(string message)
        {
            Logger.Debug(message);
        }

        public void Error(string message)
        {
            Logger.Error(message);
        }

        public void Info(string message)
        {
            Logger.Info(message);
        }

        public void WriteCommunicationLogs(string message)
        {
            Logger.LogMessage(CommunicationFileName, message);
        }

        #endregion
    }
}
