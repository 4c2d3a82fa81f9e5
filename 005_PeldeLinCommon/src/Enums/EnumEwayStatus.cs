
/*
 * Int status codes numbered without gaps from 0 to 9, under four-letter upper-case names.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumEwayStatus : int
    {
        INIT = 0,
        SEND = 1,
        WAIT = 2,
        CNCT = 3,
        RPGM = 4,
        NOAN = 5,
        BUSY = 6,
        CFCT = 7,
        FAXT = 8,
        ANSM = 9
    }
}
