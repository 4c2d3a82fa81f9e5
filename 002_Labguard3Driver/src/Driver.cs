/*
 * Runs a driver over one connection. It starts a long-running processor loop for each new endpoint
 * and queues the bytes the connection delivers. Each loop decodes queued frames into commands,
 * updates network state, raises notifications and sends the frames the commands service returns.
 * All services are built over one shared context and instance collector. Run attaches the
 * connection events before starting the connection; Stop detaches them, stops the connection,
 * cancels and waits for every endpoint loop, then clears the services' state.
 */
namespace Labguard3Driver
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;
	using InstanceCollector;
	using Lg3CommunicationObjects;
	using Model.CommandsProcessing.Service;
	using Model.Connection.Entity;
	using Model.Connection.Service;
	using Model.EndPoint.Entity;
	using Model.EndPoint.Service;
	using Model.Processor.Service;
	using Model.Request.Service;
	using Context;

	internal class Driver : IDriver
	{
		private readonly ILabguard3DriverContext context;
		private readonly IEndPointTaskService endPointTaskService;
		private readonly IRequestService requestService;
		private readonly IInputFrameAnalyzerService inputFrameAnalyzerService;
		private readonly IInputConnectionService inputConnectionService;
		private readonly ICommandsService commandsService;
		private readonly IOutputConnectionService outputConnectionService;
		private readonly INetworkService networkService;
		private readonly INetworkNotificationService networkNotificationService;

		/// <summary>
		/// Every builder gets the same collector, so builders that store their result there, such
		/// as the repository builders, hand one shared repository instance to every service that
		/// uses it.
		/// </summary>
		internal Driver(IConnection connection, ICommandsReceiver commandsReceiver, ILogger logger)
		{
			IInstanceCollector instanceCollector = InstanceCollectorBuilder.GetInstance();
			context = Labguard3DriverContextBuilder.GetInstance(connection, commandsReceiver, logger);
			requestService = RequestServiceBuilder.GetInstance(instanceCollector);
			inputFrameAnalyzerService = InputFrameAnalyzerServiceBuilder.GetInstance(context, instanceCollector);
			inputConnectionService = InputConnectionServiceBuilder.GetInstance(context, instanceCollector);
			commandsService = CommandsServiceBuilder.GetInstance(context, instanceCollector);
			outputConnectionService = OutputConnectionServiceBuilder.GetInstance(context, instanceCollector);
			endPointTaskService = EndPointTaskServiceBuilder.GetInstance(context, instanceCollector);
			networkService = NetworkServiceBuilder.GetInstance(instanceCollector);
			networkNotificationService = NetworkNotificationServiceBuilder.GetInstance(context, instanceCollector);
		}

		public void Run()
		{
			context.Connection.NewEndPoint += OnConnectionNewEndPoint;
			context.Connection.DataReceived += OnConnectionDataReceived;
			context.Connection.Run();
		}

		public void Stop()
		{
			// Handlers are detached before the connection stops so that no new endpoint loop is
			// started and no frame is queued while StopAll waits for the running loops.
			context.Connection.DataReceived -= OnConnectionDataReceived;
			context.Connection.NewEndPoint -= OnConnectionNewEndPoint;
			context.Connection.Stop();

			endPointTaskService.StopAll();
			networkService.Clear();
			commandsService.Clear();
			inputConnectionService.Clear();
		}

		private void OnConnectionNewEndPoint(string endPoint)
		{
			if (string.IsNullOrEmpty(endPoint))
			{
				return;
			}

			// There is one loop per endpoint: an endpoint that is already registered keeps its
			// existing task.
			EndPointTaskEntity endPointTask = endPointTaskService.Get(endPoint);
			if (endPointTask == null)
			{
				CancellationTokenSource tokenSource = new CancellationTokenSource();
				// The task is LongRunning because the loop only ends on cancellation; the token
				// source is stored in the entity so that StopAll can cancel it.
				Task task = Task.Factory.StartNew(() =>
				{
					ProcessorTask(endPoint, tokenSource.Token);
				}, TaskCreationOptions.LongRunning);
				endPointTask = new EndPointTaskEntity
				{
					EndPoint = endPoint,
					TokenSource = tokenSource,
					Task = task
				};
				endPointTaskService.Add(endPointTask);
			}
		}

		private void OnConnectionDataReceived(string endPoint, byte[] data)
		{
			if (data == null)
			{
				context.Logger.Error("Invalid frame;No data received");
				return;
			}

			// The handler only queues the bytes and returns; decoding happens in the endpoint's
			// processor loop.
			inputConnectionService.EnqueueFrame(endPoint, new ConnectionFrameEntity
			{
				Data = data
			});
		}

		/// <summary>
		/// Each pass handles at most one queued frame and then sleeps 5 ms. Exceptions are logged
		/// and the loop goes on; cancellation is checked only at the end of a pass that did not
		/// throw.
		/// </summary>
		private void ProcessorTask(string endPoint, CancellationToken cancellationToken)
		{
			bool running = true;
			do
			{
				try
				{
					List<ICommand> commands = inputFrameAnalyzerService.Analyze(endPoint);
					networkService.Update(endPoint, commands);
					networkNotificationService.Process(endPoint, commands);
					IEnumerable<Model.Common.Entity.FunctionalFrameEntity> frames = commandsService.Process(endPoint, commands);
					foreach (Model.Common.Entity.FunctionalFrameEntity frame in frames)
					{
						outputConnectionService.Send(frame);
					}

					if (cancellationToken.IsCancellationRequested)
					{
						running = false;
					}
				}
				catch (Exception ex)
				{
					context.Logger.Error("Error in thread on endPoint " + endPoint);
					context.Logger.Error(ex.ToString());
				}

				Thread.Sleep(5);
			}
			while (running);
		}

		public void SendRequest(ICommand command)
		{
			context.Logger.Info(
				$"Send request: {command.Type} on {command.SerialNumber}");
			// The request is stored in the pending request repository and is not sent from here.
			requestService.AddRequest(command);
		}
	}
}
