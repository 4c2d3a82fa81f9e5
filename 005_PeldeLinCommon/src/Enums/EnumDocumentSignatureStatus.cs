
/*
 * Byte signature states; NoSignature is the zero default, so an unset field reads as NoSignature.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDocumentSignatureStatus : byte
    {
        NoSignature = 0,
        Signed = 1,

        NeedSignature = 2
    }
}
