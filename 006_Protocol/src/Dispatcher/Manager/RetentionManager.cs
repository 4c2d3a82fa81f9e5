/*
 * Stores messages that found no recipient, in one bounded list per configured message type, and
 * delivers them later to a client that acknowledges a subscription. `AddMessage` appends and trims
 * the oldest entries beyond the type's `QueueSize`. `SendRetainedMessagesToClient` runs a
 * background task that removes expired messages and takes out every message matching the client.
 * It then sends those messages oldest first. A retained message is delivered once, to the first
 * subscribing client that matches it.
 */
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Utils;
using PeldeLin.Protocol.Dispatcher.Config;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PeldeLin.Protocol.Dispatcher.Manager
{
    class RetentionManager : IDisposable
    {
        #region Attributes
        private readonly object lockerRetainedMessagesByType = new object();
        /// <summary>
        /// Only types present in the config get a list; messages of any other type are never
        /// retained.
        /// </summary>
        private readonly Dictionary<EnumType, List<MessageToDispatch>> retainedMessagesByType;
        private readonly Config.Config config;
        #endregion Attributes

        #region Constructor
        public RetentionManager(Config.Config config)
        {
            this.config = config;
            retainedMessagesByType = new Dictionary<EnumType, List<MessageToDispatch>>();
            // Keys are fixed here, so the dictionary itself never changes size, only its lists do.
            foreach (EnumType enumType in this.config.RetentionInfoByType.Keys)
                retainedMessagesByType.Add(enumType, new List<MessageToDispatch>());
        }

        /// <summary>
        /// Selection happens under the lock and sending happens after it is released, so
        /// `AddMessage` is not blocked while messages are sent. Taken messages are gone from the
        /// store even if the send fails.
        /// </summary>
        private bool Process(ClientDispatcher client)
        {
            List<MessageToDispatch> messagesToDispatch = new List<MessageToDispatch>();
            lock (lockerRetainedMessagesByType)
                foreach (EnumType enumType in retainedMessagesByType.Keys)
                {
                    List<MessageToDispatch> messages = retainedMessagesByType[enumType];
                    if (messages.Count > 0)
                    {
                        List<MessageToDispatch> messagesToStay = new List<MessageToDispatch>();
                        foreach (MessageToDispatch message in messages)
                        {
                            // Si le message est expire, on ne le dispatch pas,
                            // et on le supprime (en le supprimant pas du messagesToStay)
                            if (IsMessageExpired(message))
                                continue;

                            if (client.IsSubscriptionMatch(message.Message))
                            {
                                Console.WriteLine("[" + DateTime.Now.ToString() + "] Un message retenu est à dispatcher : " + message.Message.ToString());
                                messagesToDispatch.Add(message);
                            }
                            else
                                messagesToStay.Add(message);
                        }
                        // The list is rebuilt from the messages left in place, which drops both
                        // the expired and the dispatched ones in one step.
                        messages.Clear();
                        if (messagesToStay.Count > 0)
                            messages.AddRange(messagesToStay);
                    }
                }

            // Messages from different type lists are merged and ordered by reception time, so the
            // client gets them in arrival order across types.
            messagesToDispatch.Sort(delegate(MessageToDispatch m1, MessageToDispatch m2)
            {
                return m1.DateReception.CompareTo(m2.DateReception);
            });

            foreach (MessageToDispatch messageToDispatch in messagesToDispatch)
            {
                client.Send(messageToDispatch.Message);
            }
            return true;
        }

        /// <summary>
        /// A message is expired when its age in minutes is strictly greater than its type's
        /// `RetentionMinutes`. With 15 minutes, a message received 16 minutes ago is dropped. The
        /// comparison uses `DateTime.UtcNow`, so `DateReception` is expected in UTC.
        /// </summary>
        private bool IsMessageExpired(MessageToDispatch message)
        {
            EnumType type = message.Message.Header.EnumType;
            if (config.RetentionInfoByType.ContainsKey(type))
            {
                return (DateTime.UtcNow - message.DateReception).TotalMinutes > config.RetentionInfoByType[type].RetentionMinutes;
            }
            // A type missing from the config counts as expired.
            return true;
        }
        #endregion Constructor

        #region Main methods
        internal void SendRetainedMessagesToClient(ClientDispatcher client)
        {
            // The returned task is not kept or awaited, so this call returns immediately and any
            // exception inside `Process` is not observed here.
            Task<bool>.Factory.StartNew(delegate() { return Process(client); });
        }

        /// <summary>
        /// Expired messages are not purged here; they are only removed when `Process` runs.
        /// </summary>
        internal void AddMessage(Message message)
        {
            lock (lockerRetainedMessagesByType)
            {
                EnumType type = message.Header.EnumType;
                //Si le type est retenu, on l'ajoute
                if (retainedMessagesByType.ContainsKey(type))
                {
                    List<MessageToDispatch> messagesRetained = retainedMessagesByType[type];

                    messagesRetained.Add(new MessageToDispatch(message));

                    // Trimming removes from the front, which is the oldest entry. With `QueueSize`
                    // 100000, the 100001st message evicts the first one. A `QueueSize` of zero or
                    // less empties the list on every add.
                    while (messagesRetained.Count > config.RetentionInfoByType[type].QueueSize)
                        messagesRetained.RemoveAt(0);

                    Logger.Debug("[" + DateTime.Now.ToString() + "] Message retenu ..." + message.ToString());
                }
                else
                    Logger.Debug("[" + DateTime.Now.ToString() + "] Message non retenu !" + message.ToString());
            }
        }
        #endregion Main methods

        #region IDisposable Membres
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Membres
    }
}
