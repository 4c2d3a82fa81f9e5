/*
 * Equation kinds 0 to 3, with 0 meaning no equation.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum EquationType
    {
        NONE = 0,
        DEG_AFFINE = 1,
        DEG_ONE = 2,
        DEG_TWO = 3,
    }
}
