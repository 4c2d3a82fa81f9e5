/*
 * Converts between the driver's frame entities and the Lg3Communication library types around two
 * FrameManagement calls. One call turns a raw communication frame into a pending frame; the other
 * turns a device's working frames into commands. Each conversion copies Data into a new array and
 * casts FrameType between the two enums by numeric value.
 */
namespace Labguard3Driver.Model.Processor.Adapter
{
	using System.Collections.Generic;
	using System.Linq;
	using Connection.Entity;
	using Entity;
	using Lg3Communication.ComFrameTransmission;
	using Lg3Communication.FrameProcessing;
	using Lg3CommunicationObjects;

	internal class FrameManagerAdapter : IFrameManagerAdapter
	{
		public int GetMaximumSizeOfCommunicationFrame()
		{
			return 230;
		}

		public PendingFrameEntity BuildPendingFrame(CommunicationFrameEntity frame)
		{
			PendingFrame pendingFrame = FrameManagement.BuildPendingFrames(BuildLg3CommunicationFrame(frame));
			return Convert(pendingFrame);
		}

		private CommunicationFrame BuildLg3CommunicationFrame(CommunicationFrameEntity source)
		{
			CommunicationFrame output;
			// The buffer is always 230 bytes, whatever the source length. Size is taken from the
			// source, and CopyTo throws ArgumentException when the source Data is longer than 230
			// bytes.
			output.Data = new byte[GetMaximumSizeOfCommunicationFrame()];
			output.Size = source.Size;
			source.Data.CopyTo(output.Data, 0);
			return output;
		}

		public List<ICommand> BuildCommandsFromWorkingFrames(uint deviceId, List<PendingFrameEntity> tmpWorkingFrames)
		{
			// Frames are copied into new library objects one by one, so the library call cannot
			// change the Data arrays of the stored entities.
			return FrameManagement.BuildCommandsFromWorkingFrames(deviceId,
				tmpWorkingFrames.Select(f => Convert(f)).ToList(), true);
		}

		private PendingFrame Convert(PendingFrameEntity pendingFrameEntity)
		{
			PendingFrame pendingFrame = new PendingFrame
			{
				Date = pendingFrameEntity.Date,
				SerialNumber = pendingFrameEntity.SerialNumber,
				FrameType = (Lg3Communication.Protocol.FrameType)pendingFrameEntity.FrameType,
				InternalIndex = pendingFrameEntity.InternalIndex,
				Data = new byte[pendingFrameEntity.Data.Length]
			};
			pendingFrameEntity.Data.CopyTo(pendingFrame.Data, 0);
			return pendingFrame;
		}

		private PendingFrameEntity Convert(PendingFrame pendingFrame)
		{
			PendingFrameEntity pendingFrameEntity = new PendingFrameEntity
			{
				Date = pendingFrame.Date,
				SerialNumber = pendingFrame.SerialNumber,
				FrameType = (Model.Processor.Entity.FrameType)pendingFrame.FrameType,
				InternalIndex = pendingFrame.InternalIndex,
				Data = new byte[pendingFrame.Data.Length]
			};
			pendingFrame.Data.CopyTo(pendingFrameEntity.Data, 0);
			return pendingFrameEntity;
		}
	}
}
