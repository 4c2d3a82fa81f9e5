/*
 * Rights for distributor and system-administration users, one byte each. Distributor rights take 2
 * to 10 and administration rights 41 to 50.
 */
namespace PeldeLin.Common.Enums
{
    //**********************************************************************
    //* 
    //* Liste des droits dans les service
    //* 
    //**********************************************************************
    public enum EnumRightsHighLevel : byte
    {
        #region Menus 0-20
        /// <summary>
        /// No member takes 0 or 1, so the default value 0 names no right here.
        /// </summary>
        Distributor_ManageCustomer = 2,
        Distributor_ManageAccount = 3,
        Distributor_ManageNews = 4,
        Distributor_ManageTranslations = 5,
        Distributor_ManageUsers = 6,
        Distributor_ManageApi = 7,
        //Le droit de supprimer les projets du distributeur
        Distributor_DeleteCustomer = 8,
        Distributor_CustomerFollowUpManagement = 9,
        Distributor_ManageMaintenance = 10,
        #endregion


        /// <summary>
        /// START_RIGHTS_ADMIN_SYSTEM at 40 is just below every AdminSystem_ value, so every
        /// AdminSystem_ member compares greater than it.
        /// </summary>
        START_RIGHTS_ADMIN_SYSTEM = 40,

        AdminSystem_ManageDistributor = 41,
        AdminSystem_ManageNews = 42,
        AdminSystem_ManageLoRaSpy = 43,
        AdminSystem_ConsultUsers = 44,
        AdminSystem_ManageUsers = 45,
        AdminSystem_ConsultTools = 46,
        AdminSystem_ManageTranslations = 47,
        AdminSystem_ManageSsos = 48,
        AdminSystem_ManageInvoicing = 49,
        AdminSystem_ManageRefAndPrice = 50
    }
}
