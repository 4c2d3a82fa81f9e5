/*
 * LoRaSpy model codes stored in one byte, grouped by high hex digit. For example, the 0x2_ codes
 * are T2 variants and TempPlus_T4 = 0x65 is in the Temp group. TC = 1 is the only code below 0x10.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLoRaSpyModel : byte
    {
        T1 = 0x10, 
        T0 = 0x11,
        T2_30cm = 0x20,
        T2_3m = 0x21,
        T2_I_30cm = 0x23,
        T2_I_3m = 0x24,
        T4_ECS_2m = 0x25,
        T3m_50cm = 0x30,
        T3m_6m = 0x31,
        Ref_6m = 0x32,
        T3m_3m = 0x33,
        TH1 = 0x40,
        D = 0x50,
        ModBus = 0x51,
        Temp = 0x60,
        TempPlus_T2 = 0x61,
        TempPlus = 0x62,
        TempPlus_ES = 0x63,
        TempPlus_T2_I = 0x64,
        TempPlus_T4 = 0x65,
        U = 0x70,
        TC = 1
    }
}
