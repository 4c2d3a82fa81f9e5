/*
 * Names authentication modes in one byte, with None as zero.
 */
using System;

namespace PeldeLin.Common.Enums
{
    [Flags]
    public enum EnumAuthenticationMode : byte
    {
        None = 0,
        HeaderApiKey = 1,
        AuthBearer = 3       
    }
}
