/*
 * NanoSpy model codes in one byte. Where a model has a V2 counterpart, the V2 code is the base
 * code with the 0x80 bit set; for example, T2_3m 0x32 becomes T2_3m_V2 0xB2. T2_3cm_V2, U_V2,
 * ModBus_V2, Twin and Bridge have no such pair. The System using supplies the Obsolete attribute.
 */
using System;

namespace PeldeLin.Common.Enums
{
    public enum EnumNanoSpyModel : byte
    {
        T1 = 0x11,
        T1_V2 = 0x91,
        [Obsolete]
        T1_I = 0x21,
        [Obsolete]
        T1_I_V2 = 0xA1,
        T2_30cm = 0x31,
        T2_30cm_V2 = 0xB1,
        T2_3m = 0x32,
        T2_3m_V2 = 0xB2,
        T2_8m = 0x33,
        T2_8m_V2 = 0xB3,
        T3m_50cm = 0x34,
        T3m_50cm_V2 = 0xB4,
        T3m_3m = 0x35,
        T3m_3m_V2 = 0xB5,
        T3p_3m = 0x36,
        T3p_3m_V2 = 0xB6,
        TRef = 0x37,
        TRef_V2 = 0xB7,
        T2_3cm_V2 = 0xB8,
        T2_I_30cm = 0x41,
        T2_I_30cm_V2 = 0xC1,
        T2_I_3m = 0x42,
        T2_I_3m_V2 = 0xC2,
        /// <summary>
        /// T2_I_8m is marked Obsolete, so any reference to it draws a compiler warning; its V2 code
        /// 0xC3 is not marked.
        /// </summary>
        [Obsolete]
        T2_I_8m = 0x43,
        T2_I_8m_V2 = 0xC3,
        TH_ambiant_standart = 0x51,
        TH_ambiant_standart_V2 = 0xD1,
        U_V2 = 0xE1,
        Twin = 0xF1,
        ModBus_V2 = 0xE2,
        Nano_DBC = 0xE3,
        Nano_Digital = 0xE4,
        Bridge = 0x0F
    }
}
