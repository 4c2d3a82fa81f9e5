/*
 * Probe configuration formats; the two Labguard variants take 200 and 201.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumProbeConfigType : byte
    {
        LabguardOld = 200,
        Labguard = 201
    }
}
