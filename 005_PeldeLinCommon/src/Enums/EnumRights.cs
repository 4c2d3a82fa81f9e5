/*
 * Rights that a user can hold in the services, each stored as one byte. The values form blocks:
 * menu access from 0 to 17, metrology actions from 30 to 33, configuration from 101 to 146 and
 * maintenance from 150 to 158, with the gaps between blocks free. The byte type caps every value
 * at 255.
 */
namespace PeldeLin.Common.Enums
{
    //**********************************************************************
    //* 
    //* Liste des droits dans les service
    //* 
    //**********************************************************************
    public enum EnumRights : byte
    {
        #region Menus 0-20
        /// <summary>
        /// Login is 0, the default value, so an EnumRights field that is never set reads as Login.
        /// </summary>
        Login = 0,
        Monitoring_menu = 1,
        Monitoring_inhibition = 2,
        Monitoring_ack = 3,
        Monitoring_snooze = 4,
        Monitoring_readConfig = 5,
        System_menu = 6,
        System_alarmValidation = 7,
        Analysis_menu = 8,
        Commands_menu = 9,
        Profile_updateAlerts = 10,
        Profile_contactSupport = 11,
        Mail_menu = 12,
        Config_menu = 13,
        Maintenance_menu = 14,
        AuditTrail_menu = 15,
        Fdck_menu = 16,
        Metrology_menu = 17,
        #endregion

        #region Métrologie 30-39
        /// <summary>
        /// Metrology actions occupy 30 to 33; the metrology menu right is 17 and
        /// Metrology_CreateUpdate sits at 154, in the maintenance block.
        /// </summary>
        Metrology_Manage_Preferences = 30,
        Metrology_Manage_Resources = 31,
        Metrology_Check_Calibration = 32,
        Metrology_Sign_Calibration = 33,
        #endregion

        #region Configuration Utilisateurs et profils 100-109
        /// <summary>
        /// Configuration rights run from 101 to 146, with no member at 100. Most areas take
        /// consecutive Read, CreateUpdate and Delete values, e.g. Config_User 101, 102, 103. Model,
        /// UserGroup and Cascade add a ManageMy right right after Delete, e.g.
        /// Config_Model_ManageMy 118.
        /// </summary>
        Config_User_Read = 101,
        Config_User_CreateUpdate = 102,
        Config_User_Delete = 103,

        Config_Profile_Read = 104,
        Config_Profile_CreateUpdate = 105,
        Config_Profile_Delete = 106,

        Config_Area_Read = 107,
        Config_Area_CreateUpdate = 108,
        Config_Area_Delete = 109,

        Config_LoginSecurity_Manage = 110,
        Config_MonitoredUnit_Read = 111,
        Config_MonitoredUnit_CreateUpdate = 112,
        Config_MonitoredUnit_Delete = 113,
        /// <summary>
        /// Permet de valider la conformité = Si non paramétré => edition obligatoire celle-ci doit être validée pour être conforme
        /// </summary>
        Config_MonitoredUnit_Validate = 114,
        Config_Model_Read = 115,
        Config_Model_CreateUpdate = 116,
        Config_Model_Delete = 117,
        Config_Model_ManageMy = 118,
        Config_Batch_Read = 119,
        Config_Batch_CreateUpdate = 120,
        Config_Batch_Delete = 121,
        Config_EquipmentOfMonitoredUnit_Read = 122,
        Config_EquipmentOfMonitoredUnit_CreateUpdate = 123,
        Config_EquipmentOfMonitoredUnit_Delete = 124,

        Config_EquipmentCommon_Read = 125,
        Config_EquipmentCommon_CreateUpdate = 126,
        Config_EquipmentCommon_Delete = 127,

        Config_AckReason_Manage = 128,

        Config_UserGroup_Read = 129,
        Config_UserGroup_CreateUpdate = 130,
        Config_UserGroup_Delete = 131,
        Config_UserGroup_ManageMy = 132,

        Config_Cascade_Read = 133,
        Config_Cascade_CreateUpdate = 134,
        Config_Cascade_Delete = 135,
        Config_Cascade_ManageMy = 136,

        Config_AlertChoice_Read = 137,
        Config_AlertChoice_Manage = 138,

        Config_CustomerPreferences_Read = 139,
        Config_CustomerPreferences_Update = 140,
        Config_UpdateUserAlerts = 141,

        //Droit pour un distributeur qui a spotté un projet dont il n'a pas les droits
        Config_ManageSupervisor = 142,

        Config_ManageContract = 143,

        Config_Fdck_Read = 144,
        Config_Fdck_Manage = 145,
        Config_Fdck_App = 146,
        #endregion

        #region Maintenance 150-159
        /// <summary>
        /// The maintenance block runs from 150 to 158 and also holds Metrology_CreateUpdate and the
        /// two Document rights.
        /// </summary>
        Maintenance_Export_ManageMy = 150,
        Maintenance_Export_CreateUpdate = 151,
        Maintenance_Export_Delete = 152,
        Maintenance_Advcanced_Actions = 153,

        Metrology_CreateUpdate = 154,

        Document_Read = 155,
        Document_Delete = 156,

        Maintenance_MaintenanceMgmt = 157,
        Maintenance_InterventionReport = 158,
        #endregion

        /// <summary>
        /// RightForNoboby takes 255, the largest byte value, well above every other block.
        /// </summary>
        [NotI18n]
        RightForNoboby = 255
            
    }
}
