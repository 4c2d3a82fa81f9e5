/*
 * Serializable exception that carries only a message, no extra data.
 */
using System;

namespace PeldeLin.Common.Exceptions
{
	[Serializable]
	public class CommandException : Exception
	{
		public CommandException(string message) : base(message)
		{
		}
	}
}
