/*
 * Each Analyze call decodes one queued frame for an endpoint and assembles frames of the same
 * device into commands. The frame is dequeued, converted to a pending frame and filed in the
 * device's working list under ordering rules. The frame library is then asked for commands built
 * from the whole list; when commands come back, the list is emptied. Rejected frames are only
 * logged.
 */
namespace Labguard3Driver.Model.Processor.Service
{
	using System.Collections.Generic;
	using Connection.Repository;
	using Context;
	using Lg3CommunicationObjects;
	using Repository;
	using Adapter;
	using Entity;

	internal class InputFrameAnalyzerService : IInputFrameAnalyzerService
	{
		private const string TitleErrorMessage = "Unexpected communication frame";

		public ILabguard3DriverContext Context { get; set; }
		public IInputCommunicationFrameRepository InputCommunicationFrameRepository { get; set; }
		public IFrameManagerAdapter FrameManagerAdapter { get; set; }
		public IWorkingPendingFrameRepository WorkingPendingFrameRepository { get; set; }
		public List<ICommand> Analyze(string endPoint)
		{
			PendingFrameEntity analyzedFrame = AnalyzeCommunicationFrame(endPoint);
			if (analyzedFrame == null)
			{
				// Returns null when no frame is queued or the frame's size is 0.
				return null;
			}

			List<ICommand> commands = null;
			try
			{
				uint deviceId = analyzedFrame.SerialNumber;
				HandlePendingFrame(deviceId, analyzedFrame);
				commands = AnalyzeWorkingPendingFrame(deviceId);
			}
			catch (System.Exception ex)
			{
				// Any failure, including GetFrames on a device that has no list, is logged, and
				// the method then returns null.
				Context.Logger.Error("ProcessPendingFrames - endPoint: " + endPoint + " - Exception: " + ex.Message + " " + ex.StackTrace);
			}

			return commands;
		}

		private PendingFrameEntity AnalyzeCommunicationFrame(string endPoint)
		{
			Connection.Entity.CommunicationFrameEntity frame = InputCommunicationFrameRepository.Dequeue(endPoint);
			if (frame == null || frame.Size == 0)
			{
				return null;
			}

			PendingFrameEntity pendingFrame = FrameManagerAdapter.BuildPendingFrame(frame);
			return pendingFrame;
		}

		private List<ICommand> AnalyzeWorkingPendingFrame(uint deviceId)
		{
			List<PendingFrameEntity> workingFrames = WorkingPendingFrameRepository.GetFrames(deviceId);

			if (workingFrames?.Count == 0)
			{
				return null;
			}

			List<ICommand> commands = FrameManagerAdapter.BuildCommandsFromWorkingFrames(deviceId, workingFrames);

			// When no commands are built, the working frames are kept and the next accepted frame
			// is added to them.
			if (commands?.Count > 0)
			{
				WorkingPendingFrameRepository.Delete(deviceId);
			}

			return commands;
		}

		private void HandlePendingFrame(uint deviceId, PendingFrameEntity frame)
		{
			if (!IsFrameValid(frame))
			{
				Context.Logger.Error($"{TitleErrorMessage};{deviceId};N.A.;N.A.;Invalid frame");
				return;
			}

			// This must come before any Add, because Add only appends to a list that already
			// exists.
			WorkingPendingFrameRepository.CreateIfNotExist(deviceId);

			// A frame with the same index as the last stored one is dropped. When no frame is
			// stored, the comparison is against null and never matches.
			if (IsFrameSameThanPrevious(frame))
			{
				Context.Logger.Error(BuildMessage(frame, "Index is the same than previous frame"));
				return;
			}

			if (IsBeginningFrame(frame.FrameType))
			{
				// A new begin frame restarts the sequence: the stored frames are discarded and the
				// list then holds only this frame.
				if (WorkingPendingFrameRepository.Count(deviceId) > 0)
				{
					Context.Logger.Error(BuildMessage(frame, "Receive a new begin frame instead of data frame"));
					WorkingPendingFrameRepository.Delete(deviceId);
					WorkingPendingFrameRepository.Add(deviceId, frame);
				}
				else
				{
					WorkingPendingFrameRepository.Add(deviceId, frame);
				}
			}
			else
			{
				if (WorkingPendingFrameRepository.Count(deviceId) > 0)
				{
					// A data frame is kept only if it follows the last stored frame, for example
					// last 0x07 then 0x08. A gap such as 0x07 then 0x09 is logged and the frame is
					// dropped.
					if (frame.Follows(WorkingPendingFrameRepository.GetLast(deviceId)))
					{
						WorkingPendingFrameRepository.Add(deviceId, frame);
					}
					else
					{
						int lastInternalIndexFrame = WorkingPendingFrameRepository.GetLast(deviceId).InternalIndex;
						Context.Logger.Error(BuildMessage(frame, $"Frame doesn't follow the previous frame (previous={lastInternalIndexFrame})"));
					}
				}
				else
				{
					Context.Logger.Error(BuildMessage(frame,
						"Data frame received without previous working pending frames"));
				}
			}
		}

		private bool IsFrameSameThanPrevious(PendingFrameEntity frame)
		{
			byte frameInternalIndex = frame.InternalIndex;
			int? workingInternalIndex = WorkingPendingFrameRepository.GetLast(frame.SerialNumber)?.InternalIndex;
			return frameInternalIndex == workingInternalIndex;
		}

		private static bool IsFrameValid(PendingFrameEntity frame)
		{
			// Only a payload of exactly the two bytes 0x05 0x00 is rejected; any other data
			// passes.
			return (frame.Data.Length != 2) || (frame.Data[0] != 0x05) || (frame.Data[1] != 0x00);
		}

		private static bool IsBeginningFrame(FrameType frameType)
		{
			// A frame type counts as a beginning frame when it lacks at least one bit of
			// FrameType.Data.
			return !FrameTypeComparerContains(frameType, FrameType.Data);
		}

		private static bool FrameTypeComparerContains(FrameType frameType, FrameType frameTypeRef)
		{
			return (frameType & frameTypeRef) == frameTypeRef;
		}

		private static string BuildMessage(PendingFrameEntity frame, string message)
		{
			return $"{TitleErrorMessage};{frame.SerialNumber};{frame.FrameType};{frame.InternalIndex};{message}";
		}
	}
}
