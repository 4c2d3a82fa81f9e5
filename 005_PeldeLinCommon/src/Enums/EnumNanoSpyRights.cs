/*
 * NanoSpy rights levels, from NotInstalled at 1 to Public_Opened at 5.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumNanoSpyRights : byte
    {
        NotInstalled = 1,
        Private = 2,
        Public_Closed = 3,
        Public_SemiOpened = 4,
        Public_Opened = 5
    }
}
