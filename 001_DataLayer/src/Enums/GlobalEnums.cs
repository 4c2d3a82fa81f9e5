using System.Security.Cryptography;

namespace DataLayer.Enums
{
	/// <summary>
	/// Enumération des fonctionalités pour les utilisateurs
	/// </summary>
	public enum EnumUserDuty
	{
		/// <summary>
		/// Appel téléphonique
		/// </summary>
		Call,
		/// <summary>
		/// Sms
		/// </summary>
		Sms,
		Fax,
		Email,
	}
	
	/// <summary>
	/// Enumération des médias pour les contacts des utilisateurs
	/// </summary>
	public enum EnumUserMedia
	{
		Unknown = 0,
		PhonePro = 1,
		PhonePerso = 2,
		CellPhonePro = 3,
		CellPhonePerso = 4,
		FaxPro = 5,
		FaxPerso = 6, 
		EmailPro = 7,
		EmailPerso = 8,
	}
	public enum EnumUserRole : short
	{
		USER_MAIN_MANAGER = 0,
		USER_QUALITY_AGENT = 2,
		USER_ACQUISITION_MANAGER = 3,
		USER_DATABASE_MANAGER = 4,
		USER_TECHNICIAN = 5,
		USER_GROUP_MANAGER = 1,
	}
	public enum EnumUserStatus
	{
		USER_STATUS_CREATED = 0,
		USER_STATUS_ACTIVE,
		USER_STATUS_LOCKED,
		USER_STATUS_EXPIRED,
		USER_STATUS_SUSPENDED,
		USER_STATUS_CLOSED,
		USER_STATUS_ROBOT,
	}
}
