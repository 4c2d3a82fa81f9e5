/*
 * Hands each network notification to the integrator's command receiver through the driver context,
 * and logs any exception instead of rethrowing it.
 */
using Labguard3Driver.Context;
using Labguard3Driver.InstanceCollector;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using Labguard3Driver.Model.CommandsProcessing.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    /// <summary>
    /// Manage network notifications
    /// </summary>
    internal class NetworkNotificationRepository : INetworkNotificationRepository
    {
        /// <summary>
        /// The components access
        /// </summary>
        public ILabguard3DriverContext Labguard3DriverContext { get; set; }

        /// <summary>
        /// Send network notifications
        /// </summary>
        /// <param name="networkNotificationEntities"></param>
        public void Send(IEnumerable<NetworkNotificationEntity> networkNotificationEntities)
        {
            try
            {
                // Distinct uses reference equality because the entity does not override Equals, so
                // only the same object passed twice is dropped; null entries are skipped.
                networkNotificationEntities.Distinct().ToList().ForEach((s) =>
                {
                    if (s != null)
                    {
                        Labguard3DriverContext.CommandsReceiver.OnNetworkNotification(s);
                    }
                });
            }
            catch
            {
                // The try wraps the whole loop, so a throw on one notification skips every
                // notification after it.
                Labguard3DriverContext.Logger.Error("Exception occurs when network notification are treat by integrator");
            }
        }
    }
}
