/*
 * Wraps an Azure Storage queue client that can use two connection strings. On an
 * AuthenticationFailed error it switches to the other account, and the switch stays in force for
 * later calls. Each operation first resolves the queue through GetQueue, creating it if needed. A
 * null result makes the operation do nothing.
 */
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Queue;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Common.Utils
{
	internal class AzureQueueUtils
	{
		private readonly CloudStorageAccount azureStorageAccount1;
		private readonly CloudStorageAccount azureStorageAccount2;
		private CloudStorageAccount currentAzureStorageAccount;
		private CloudQueueClient queueClient;

		/// <summary>
		/// The second connection string is optional; without it, authentication failures are only
		/// logged and never trigger a switch.
		/// </summary>
		public AzureQueueUtils(string queueConnectionString1, string queueConnectionString2)
		{
			azureStorageAccount1 = CloudStorageAccount.Parse(queueConnectionString1);
			currentAzureStorageAccount = azureStorageAccount1;
			if (!string.IsNullOrEmpty(queueConnectionString2))
			{
				azureStorageAccount2 = CloudStorageAccount.Parse(queueConnectionString2);
			}
			queueClient = currentAzureStorageAccount.CreateCloudQueueClient();
		}

		internal CloudQueue GetQueue(string queueRef)
		{
			// CreateIfNotExists runs on every call, so each operation costs an extra storage
			// request.
			var queue = queueClient.GetQueueReference(queueRef);
			try
			{
				queue.CreateIfNotExists();
			}
			catch (StorageException e)
			{
				queue = null;
				// Only an authentication failure with a second account present triggers the
				// switch; it toggles between the two accounts and retries once.
				if (e.RequestInformation != null && e.RequestInformation.ErrorCode == "AuthenticationFailed" && azureStorageAccount2 != null)
				{
					if (currentAzureStorageAccount == azureStorageAccount1)
					{
						currentAzureStorageAccount = azureStorageAccount2;
						Logger.Debug("AzureQueue", "Change clé d'auth => clé2");
					}
					else
					{
						currentAzureStorageAccount = azureStorageAccount1;
						Logger.Debug("AzureQueue", "Change clé d'auth => clé1");
					}
					queueClient = currentAzureStorageAccount.CreateCloudQueueClient();
					queue = queueClient.GetQueueReference(queueRef);
					try
					{
						queue.CreateIfNotExists();
					}
					catch (StorageException es)
					{
						Logger.Exception("AzureQueue", es);
						queue = null;
					}
				}
				else
				{
					Logger.Exception("AzureQueue", e);
				}
			}
			catch (Exception e)
			{
				queue = null;
				Logger.Exception(e);
			}
			return queue;
		}

		internal CloudQueueMessage DequeueMessage(string queueRef)
		{
			CloudQueueMessage message = null;
			var queue = GetQueue(queueRef);
			if (queue != null)
			{
				// The message is deleted right after it is read, so it is gone even if the caller
				// then fails to process it.
				message = queue.GetMessage();
				if (message != null)
				{
					Logger.Debug("AzureQueue", "Récupération d'un message dans " + queueRef);
					queue.DeleteMessage(message);
				}
			}
			return message;
		}

		internal void EnqueueMessage(string queueRef, byte[] messageBytes)
		{
			var queue = GetQueue(queueRef);
			if (queue != null)
			{
				Logger.Debug("AzureQueue", "Ajout d'un message dans " + queueRef);
				queue.AddMessage(new CloudQueueMessage(messageBytes));
			}
		}

		internal void EnqueueMessage(string queueRef, IEnumerable<string> messageString)
		{
			var queue = GetQueue(queueRef);
			if (queue != null)
			{
				foreach (var message in messageString)
				{
					// The false argument stores each string as is, without treating it as Base64.
					queue.AddMessage(new CloudQueueMessage(message, false));
				}
			}
		}

		internal void RemoveMessage(string queueRef, byte[] messageBytes)
		{
			var queue = GetQueue(queueRef);
			if (queue != null)
			{
				// Each read hides a message for one second. Unmatched messages therefore reappear,
				// and the scan stops when the first one comes back by Id, when the queue returns
				// nothing, or after 100 more reads. Every copy that matches is deleted, not just
				// the first.
				var message = queue.GetMessage(TimeSpan.FromSeconds(1));
				if (message != null)
				{
					if (message.AsBytes.SequenceEqual(messageBytes))
					{
						queue.DeleteMessage(message);
					}
					else
					{
						var iteration = 0;
						while (iteration++ < 100)
						{
							var tmp = queue.GetMessage(TimeSpan.FromSeconds(1));
							if (tmp == null || tmp.Id == message.Id)
							{
								break;
							}
							if (tmp.AsBytes.SequenceEqual(messageBytes))
							{
								queue.DeleteMessage(tmp);
							}
						}
					}
				}
			}
		}
	}
}
