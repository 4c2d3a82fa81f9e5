/*
 * Decouples receiving from routing: `EnqueueMessage` appends to a thread-safe list and signals an
 * auto-reset event. A single dedicated thread wakes, drains the whole list and routes each message
 * through `DispatcherManager.FindMatchingClient`. A message with no recipient is handled by kind.
 * A device command produces a `ClientNotConnected` command result that is routed back the same
 * way, a server command is dropped, and any other message is handed to retention. Timing
 * statistics are logged every 1000 routed messages.
 */
using PeldeLin.Common;
using PeldeLin.Common.Models;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults;
using PeldeLin.Protocol.Dispatcher.Payloads;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace PeldeLin.Protocol.Dispatcher.Manager
{
    class DispatchingManager : IDisposable
    {
        #region Attributes
        private readonly Thread thread;
        /// <summary>
        /// Written by `Start` and `Stop` and read by the worker loop, which checks it at least once
        /// a second.
        /// </summary>
        private bool isRunning = false;
        private readonly AutoResetEvent messagesWaitHandle;
        private readonly SafeList<Message> messages;
        private readonly DispatcherManager clientManager;
        #endregion Attributes

        #region Constructor
        public DispatchingManager(DispatcherManager clientManager)
        {
            this.clientManager = clientManager;
            messages = new SafeList<Message>();
            messagesWaitHandle = new AutoResetEvent(false);
            // The thread is created once in the constructor, so `Start` can be called only once;
            // starting a `Thread` twice throws `ThreadStateException`.
            thread = new Thread(Process);
        }
        #endregion Constructor

        #region Start / Stop
        internal void Start()
        {
            isRunning = true;
            thread.Start();
        }

        /// <summary>
        /// Only clears the flag. The worker exits after its current batch or its next one-second
        /// wait timeout, whichever comes first.
        /// </summary>
        internal void Stop()
        {
            isRunning = false;
        }
        #endregion Start / Stop

        #region Process
        private void Process()
        {
            Stopwatch sw = new Stopwatch();
            int count = 0;
            while (isRunning)
            {
                // The one-second timeout lets the loop re-check `isRunning` even when no message
                // arrives. One signal can cover many enqueued messages because the whole list is
                // drained.
                if (messagesWaitHandle.WaitOne(1000))
                {
                    try
                    {
                        // Draining everything at once means messages enqueued during processing
                        // wait for the next signal, which `EnqueueMessage` always sets.
                        List<Message> messagesReceived = messages.GetAllAndClear();

                        if (messagesReceived != null)
                        {
                            if (messagesReceived.Count > 1000)
                                Common.Utils.Logger.Info("Dispatching_v1", messagesReceived.Count + " msgs");
                            sw.Start();
                            foreach (Message messageReceived in messagesReceived)
                            {
                                try
                                {
                                    // Each message goes to exactly one client at most.
                                    // Subscription matching and ordering rules live in
                                    // `FindMatchingClient`.
                                    ClientDispatcher clientDispatcher = clientManager.FindMatchingClient(messageReceived);
                                    if (clientDispatcher != null)
                                        clientDispatcher.Send(messageReceived);

                                    ///
                                    /// CLIENTS FANTOMES = COMMANDE ET ACQUITEMENT
                                    /// 
                                    /// 
                                    else if (messageReceived.Header.EnumType == EnumType.Command) // Pas de client en custody L-> Identifier et renvoyer ClientNotConnected
                                    {
                                        // Only commands below `START_COMMAND_FOR_SERVEUR` get a
                                        // `ClientNotConnected` reply. Commands at or above it with
                                        // no recipient are neither answered nor retained.
                                        if (messageReceived.Header.SubType < (byte)EnumSubTypeCommand.START_COMMAND_FOR_SERVEUR)
                                        {
                                            GenericCommand genericCommand = new GenericCommand(messageReceived.Payload.GetBytes());
                                            short commandId = genericCommand.CommandIdShort;
                                            // The reply keeps the original version, customer id
                                            // and client id bytes, and echoes the command id, so
                                            // the issuer can correlate it.
                                            ClientIdData clientIdData = new ClientIdData(true, messageReceived.Header.ClientIdData.IsAscii, messageReceived.Header.ClientIdData.Id);
                                            ClientNotConnected command_rslt = new ClientNotConnected(commandId);
                                            Message errorReturnMessage = Message.ForSpecificVersion(messageReceived.Header.Version, messageReceived.CustomerId, EnumSubTypeGroupedMessages.NotGrouped,
                                                EnumType.CommandResult, (byte)EnumSubTypeCommandResult.ClientNotConnected, clientIdData, command_rslt);
                                            // The reply is routed like any other message. As a
                                            // `CommandResult` it takes the servers-first branch,
                                            // and if nobody subscribes to it, it is silently
                                            // dropped.
                                            ClientDispatcher clientDispatcher_retour = clientManager.FindMatchingClient(errorReturnMessage);

                                            if (clientDispatcher_retour != null)
                                                clientDispatcher_retour.Send(errorReturnMessage);
                                        }
                                    }
                                    else
                                    {
                                        // Non-command messages with no current recipient are kept
                                        // for clients that subscribe later.
                                        clientManager.RetainMessage(messageReceived);
                                    }
                                    count++;
                                    // The stopwatch is not stopped between batches, so the logged
                                    // average is wall time since the last report divided by 1000
                                    // with integer division. For example, 2500 ms gives 2 ms/msg.
                                    if (count % 1000 == 0)
                                    {
                                        sw.Stop();
                                        Common.Utils.Logger.Info("Dispatching_v1", (sw.ElapsedMilliseconds / count).ToString() + " ms /msg (" + count.ToString() + " msg en " + sw.ElapsedMilliseconds.ToString() + " ms)");
                                        sw.Restart();
                                        count = 0;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failing message is printed and skipped, and the rest of
                                    // the batch continues.
                                    Console.WriteLine(ex.ToString());
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                }
            }
        }
        #endregion Process

        #region Dispatching
        internal void EnqueueMessage(Message message)
        {
            messages.AddSafe(message);
            messagesWaitHandle.Set();
        }
        #endregion Dispatching

        #region IDisposable Membres
        /// <summary>
        /// Disposes only the wait handle. The worker thread is not stopped by this method.
        /// </summary>
        public void Dispose()
        {
            if (messagesWaitHandle != null)
                messagesWaitHandle.Dispose();
            
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Membres
    }
}
