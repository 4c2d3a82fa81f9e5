using System;

namespace PeldeLin.Common.Exceptions
{
	[Serializable]
	public class MessageException : Exception
	{
		public MessageException(string message) : base(message)
		{
		}
	}
}
