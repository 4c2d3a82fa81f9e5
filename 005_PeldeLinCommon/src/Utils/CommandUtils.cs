/*
 * Classifies command type bytes into device families by numeric range and derives a timeout in
 * minutes from the family.
 */
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Utils
{
	public static class CommandUtils
	{
		/**
		 * 0=> no alarm
         * 88 => LoRa OnAirActivation
		 * 208 => AlarmDissociation
		 */
		public static bool IsCancellable(byte type)
		{
			// Zero and the two listed codes cannot be cancelled; every other byte can.
			return type > 0 && type != 88 && type != 208;
		}

		public static bool IsNanoSpyCommand(byte commandType)
		{
			return commandType >= 10 && commandType <= 60;
		}

		public static bool IsNanoSpyLinkCommand(byte commandType)
		{
			return commandType >= 70 && commandType <= 88;
		}

		public static bool IsNanoSpyAlarmCommand(byte commandType)
		{
			return commandType >= 90 && commandType <= 99;
		}

		public static bool IsAccessPointCommand(byte commandType)
		{
			return commandType >= 201 && commandType <= 221;
		}

		public static bool IsLoRaSpyCommand(byte commandType)
		{
			return commandType >= 101 && commandType <= 110;
		}


		/// <summary>
		/// Example: type 205 falls in the access point range and gets 5 minutes. LoRa commands (101
		/// to 110) and anything outside the ranges get the default of 15.
		/// </summary>
		public static int GetNbMinutesTimeout(EnumCommandType commandType)
		{
			if (IsNanoSpyCommand((byte)commandType))
			{
				return 15;
			}
			else if (IsNanoSpyLinkCommand((byte)commandType))
			{
				// Inside the 70 to 88 link range, firmware installs get longer limits (30 minutes
				// for recorder or alarm, 10 for link), and all other link commands get 2.
				if (commandType == EnumCommandType.ModemNanoSpyInstallNewVersionRecorder || commandType == EnumCommandType.ModemNanoSpyInstallNewVersionAlarm)
				{
					return 30;
				}
				else if (commandType == EnumCommandType.ModemNanoSpyInstallNewVersionLink)
				{
					return 10;
				}

				return 2;
			}
			else if (IsNanoSpyAlarmCommand((byte)commandType))
			{
				return 5;
			}
			else if (IsAccessPointCommand((byte)commandType))
			{
				return 5;
			}

			return 15;
		}
	}
}
