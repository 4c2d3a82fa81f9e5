
/*
 * Lists the byte-sized kinds of command input field, numbered without gaps from 0 to 12, so
 * UiSelectDisable at 11 sits apart from UiSelect at 1.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumCommandDeviceFieldType : byte
    {
        InputInteger = 0,
        UiSelect = 1,
        DateRange = 2,
        TimeByte = 3,
        TimeByteSec = 4,
        InputText = 5,
        MultipleSelect = 6,
        InputDecimal = 7,
        InputByte = 8,
        TimeUInt16Sec = 9,
        InputUInt16 = 10,
        UiSelectDisable = 11,
        Date = 12,
    }
}
