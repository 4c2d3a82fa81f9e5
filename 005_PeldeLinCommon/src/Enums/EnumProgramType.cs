/*
 * Program kinds stored as int; Standard is 0, the default value.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumProgramType : int
    {
        Standard = 0,
        PointOfUse = 1
    }
}
