namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Types de sondes pour le LoRaSpy
    /// </summary>
    public enum EnumLoRaSpyProbeType : byte
    {
        /// <summary>Température 0,1Â°C PT100 (T1 / T2 / T2 I / T4 ECS / ModBus RMS HCDS / T3m)</summary>
        U_PT100 = 0,
        /// <summary>DonnÃ©es analogiques de 0-20mA ou ModBus (BACNET / MOD 0-20mA)</summary>
        U_0_20mA = 1,
        /// <summary>DonnÃ©es analogiques de 4-20Ma (B&M 4-20mA / T3m)</summary>
        U_4_20mA = 2,
        /// <summary>DonnÃ©es analogiques de 0-1V (B&M 0_1V)</summary>
        U_0_1V = 3,
        /// <summary>TOR (T1/T2/DWE302/T3m)</summary>
        U_TOR = 4,
        /// <summary>Comptage / Impulsion (DWE302/T3m)</summary>
        U_Counting = 5,
        /// <summary>ModBus (Nano RMS HCDS)</summary>
        ModBus_RMS_HCDS = 6,
        /// <summary>Capteur digital température (Nano DBC / DBC_WiFi / DSE)</summary>
        D_T = 7,
        /// <summary>Capteur digital température Low (Nano DBC / DBC_WiFi / DSE_Low)</summary>
        D_T_Low = 8,
        /// <summary>Capteur digital température (Nano DBC / DBC_WiFi / DSE_Low)</summary>
        D_TH = 9,
        /// <summary>Température 0,1Â°C PT100 800Â°C (T1 / T2 / T2 I / T3m)</summary>
        U_PT100_800 = 0x11,
        /// <summary>Capteur digital Nano DSE T flat 3m</summary>
        DSE_T_flat_3m = 10,
        /// <summary>Capteur digital Nano DSE T flat 3m avec valeur plafond à +125Â°C</summary>
        DSE_T_flat_3m_X2 = 13,
        /// <summary>Capteur digital Nano DSE T flat 3m immergeable</summary>
        DSE_T_flat_3m_I = 74,
        /// <summary>Capteur digital Nano DSE T flat 3m immergeable avec valeur plafond à +125Â°C</summary>
        DSE_T_flat_3m_I_X2 = 77,

        DSE_T_flat_3m_recond = 138,
        DSE_T_flat_3m_recond_X2 = 141,
        DSE_T_flat_3m_I_recond = 202,
        DSE_T_flat_3m_I_recond_X2 = 205,
        /// <summary>Capteur digital Nano DSE T round 40cm</summary>
        DSE_T_round_40cm = 26,
        /// <summary>Capteur digital Nano DSE T round 40cm avec valeur plafond à +125Â°C</summary>
        DSE_T_round_40cm_X2 = 29,

        /// <summary>
        /// Round 40cm recond follows the same 0x80 offset: 26 + 128 = 154 and 29 + 128 = 157.
        /// </summary>
        DSE_T_round_40cm_recond = 154,
        DSE_T_round_40cm_recond_X2 = 157,
        /// <summary>Capteur digital Nano DSE T flat 70cm</summary>
        DSE_T_flat_70cm = 42,
        /// <summary>Capteur digital Nano DSE T flat 70cm avec valeur plafond à +125Â°C</summary>
        DSE_T_flat_70cm_X2 = 45,
        /// <summary>Capteur digital Nano DSE T flat 70cm immergeable</summary>
        DSE_T_flat_70cm_I = 106,
        /// <summary>Capteur digital Nano DSE T flat 70cm immergeable avec valeur plafond à +125Â°C</summary>
        DSE_T_flat_70cm_I_X2 = 109,

        /// <summary>
        /// 70cm recond codes are 42 + 128 = 170 and, with I, 106 + 128 = 234. Each X2 form is three
        /// higher.
        /// </summary>
        DSE_T_flat_70cm_recond = 170,
        DSE_T_flat_70cm_recond_X2 = 173,
        DSE_T_flat_70cm_I_recond = 234,
        DSE_T_flat_70cm_I_recond_X2 = 237,

        /// <summary>Capteur digital Nano DSE T Low</summary>
        DSE_T_Low = 11,
        /// <summary>Capteur digital Nano DSE T Low avec valeur plafond à +125Â°C</summary>
        DSE_T_Low_X2 = 14,

        /// <summary>
        /// T Low recond codes are 11 + 128 = 139 and 14 + 128 = 142.
        /// </summary>
        DSE_T_Low_recond = 139,
        DSE_T_Low_recond_X2 = 142,
        /// <summary>Capteur digital Nano DSE TH</summary>
        DSE_TH = 12,
        /// <summary>Capteur digital Nano DSE TH avec valeur plafond à +125Â°C</summary>
        DSE_TH_X2 = 15,

        /// <summary>
        /// TH recond is 12 + 128 = 140, and its X2 form is 140 + 3 = 143.
        /// </summary>
        DSE_TH_recond = 140,
        DSE_TH_recond_X2 = 143,
        /// <summary>Pas de sonde</summary>
        NO_PROBE = 255
    }

}
