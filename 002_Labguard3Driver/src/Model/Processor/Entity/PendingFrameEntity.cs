/*
 * Holds one decoded frame of a device and checks its index order.
 */
namespace Labguard3Driver.Model.Processor.Entity
{
	using System;

	internal class PendingFrameEntity
	{
		public DateTime Date { get; set; }
		public uint SerialNumber { get; set; }
		public byte[] Data { get; set; }
		public byte InternalIndex { get; set; }

		public bool Follows(PendingFrameEntity pendingFrame)
		{
			// The sum is an int, so 0xFF + 1 is 256 and never matches a byte; the next line
			// handles the wrap to 0.
			if (InternalIndex == (pendingFrame.InternalIndex + 1))
			{
				return true;
			}

			return (pendingFrame.InternalIndex == 0xFF) && (InternalIndex == 0);
		}

		public FrameType FrameType { get; set; } = FrameType.Request;
	}
}
