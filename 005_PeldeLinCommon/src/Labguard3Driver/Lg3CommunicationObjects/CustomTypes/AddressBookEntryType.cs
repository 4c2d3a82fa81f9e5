/*
 * Three address-book entry kinds, numbered implicitly 0, 1 and 2 by position.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum AddressBookEntryType
    {
        None,
        Receiver,
        RemoteDisplay,
    }
}
