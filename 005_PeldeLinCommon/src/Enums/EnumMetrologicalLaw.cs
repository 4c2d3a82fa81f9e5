/*
 * Distribution laws numbered 1 to 9 without gaps; Normal has three extra variants named K2, K3 and
 * K4.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumMetrologicalLaw : byte
    {
        RectangularHalfRange = 1,
        RectangularCompleteRange = 2,
        ArcsineDistribution = 3,
        Normal = 4,
        NormalK2 = 5,
        NormalK3 = 6,
        NormalK4 = 7,
        IsoscelesTriangular = 8,
        AsymmetricTriangular = 9
    }
}
