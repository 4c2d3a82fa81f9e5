/*
 * Lists certificate kinds in one byte, with Unknown as zero.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCertificateType : byte
    {
        Unknown = 0,
        CV = 1, CVS = 2, CE = 3, CC = 4, CCQ = 5
    }
}
