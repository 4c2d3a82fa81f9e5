/*
 * Serializable exception that carries only a message, no extra data.
 */
using System;

namespace PeldeLin.Common.Exceptions
{
	[Serializable]
	public class DataBaseException : Exception
	{
		public DataBaseException(string message) : base(message)
		{
		}
	}
}
