/*
 * Products a registration can cover, numbered 1 to 20. No member has 15, Not_Used holds 9, and
 * Module15 has the value 20, not 15. Value 0 has no member.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumRegistrationProductType : byte
    {
        SyraNixRegistration = 1,
        SMS = 2,
        Call = 3,
        LoRaPublicRegistration = 4,
        ModuleSyraNixAlert = 5,
        ModuleMaintenance = 6,
        ModuleMap = 7,
        ModuleMetrology = 8,
        Not_Used = 9,
        ModuleMobility = 10,
        ModuleEnergy = 11,
        ModuleWebService = 12,
        ModuleGeoloc = 13,
        Fdck = 14,
        RenewReadyToUse = 16,
        RenewDiscoveryPack = 17,
        ModuleGauging_Level1 = 18,
        ModuleGauging_Level2 = 19,
        Module15 = 20
    }
}
