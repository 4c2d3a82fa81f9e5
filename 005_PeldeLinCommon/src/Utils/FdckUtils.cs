/*
 * A control type is active when its bit in inactiveType is clear.
 */
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Utils
{
	public class FdckUtils
	{
		public static bool IsActiveFdckControlType(short inactiveType, EnumFdckControlType type)
		{
			return (inactiveType & (1 << ((byte)type))) <= 0;
		}
	}
}
