/*
 * A certificate type that adds nothing to the base certificate's date.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class AdjustageReadOnly: BaseCertificateReadOnly
    {
    }
}
