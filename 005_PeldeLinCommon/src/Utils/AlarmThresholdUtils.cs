/*
 * Classifies alarm type codes into two separate groups, adding a critical alarm or removing one. A
 * code in neither group makes both methods return false, so a caller cannot assume the two results
 * are opposites.
 */
namespace PeldeLin.Common.Utils
{
	public static class AlarmThresholdUtils
	{
		/**
         * AddAlarmForCriticalMaxThreshold = 1,
         * AddAlarmForCriticalMinThreshold = 2,
		 * AddAlarmForLongCriticalMinThreshold = 11,
		 * AddAlarmForLongCriticalMaxThreshold = 12,
         * AddAlarmCalibrationThreshold = 51,
		 * AddAlarmForShortCriticalMinThreshold = 21,
         */
		public static bool IsCritical(byte type)
		{
			// Exactly the six add codes in the list above return true.
			return type == 1 || type == 2 || type == 11 || type == 12 || type == 51 || type == 21;
		}

		/**
         * RemoveAlarmForNotCriticalMaxThreshold = 3,
         * RemoveAlarmForNotCriticalMinThreshold = 4,
		 * RemoveAlarmForLongNotCriticalMinThreshold = 13,
		 * RemoveAlarmForLongNotCriticalMaxThreshold = 14,
         * RemoveAlarmCalibrationThreshold = 52,
		 * RemoveAlarmForShortNotCriticalMaxThreshold = 23,
         */
		public static bool IsNotCritical(byte type)
		{
			// Exactly the six remove codes in the list above return true.
			return type == 3 || type == 4 || type == 13 || type == 14 || type == 52 || type == 23;
		}
	}
}
