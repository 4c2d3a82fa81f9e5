/*
 * Carries one frame's raw bytes together with its frame type, serial number, endpoint and
 * keep-alive flag.
 */
namespace Labguard3Driver.Model.Common.Entity
{
	internal class FunctionalFrameEntity
	{
		public FunctionalFrameType FrameType { get; set; }
		public byte[] Frame { get; set; }
		public uint SerialNumber { get; set; }
		public string EndPoint { get; set; }
		public bool KeepAlive { get; set; }
	}
}
