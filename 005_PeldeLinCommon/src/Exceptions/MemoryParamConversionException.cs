/*
 * Serializable exception that carries only a message, no extra data.
 */
using System;

namespace PeldeLin.Common.Exceptions
{
	[Serializable]
	public class MemoryParamConversionException : Exception
	{
		public MemoryParamConversionException(string message) : base(message)
		{
		}
	}
}
