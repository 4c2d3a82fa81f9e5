/*
 * Configuration byte where the high hex digit follows the first word of the name and the low digit
 * the range. For example, Private_Far = 0x23 is 2 for Private and 3 for Far.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLoRaSpyConfig : byte
    {

        Free_Near = 0x11, 
        Free_Medium = 0x12, 
        Free_Far = 0x13, 

        Private_Near = 0x21, 
        Private_Medium = 0x22, 
        Private_Far = 0x23, 

        PublicClosed_Near = 0x41, 
        PublicClosed_Medium = 0x42, 
        PublicClosed_Far = 0x43, 

        PublicSemiClosed_Near = 0x51, 
        PublicSemiClosed_Medium = 0x52, 
        PublicSemiClosed_Far = 0x53, 
        
        PublicOpen_Near = 0x61, 
        PublicOpen_Medium = 0x62, 
        PublicOpen_Far = 0x63
    }
}
