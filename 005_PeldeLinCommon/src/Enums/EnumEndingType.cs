
/*
 * Byte ending kinds. Each Ended_ member is 128 plus its plain form, so Ended_Dated 129 = 128 +
 * Dated 1, and the top bit marks the ended form.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumEndingType : byte
    {
        NoEnd = 0,
        Dated = 1,
        NumberOfMeasures = 2,
        ValueReachedWithoutRestart = 3,
        ValueReachedButCanRestart = 4,
        TouchPadAction = 5,
        FullMemory = 6,
        Button = 7,


        Ended_Dated = 129,
        Ended_NumberOfMeasures = 130,
        Ended_ValueReachedWithoutRestart = 131,
        Ended_ValueReachedButCanRestart = 132
    }
}
