/*
 * A data record for one address book slot: serial number, radio address and entry type.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class AddressBookEntry: ICustomType
    {
        public uint SerialNumber { get; set; }

        public ushort RadioAddress { get; set; }

        public AddressBookEntryType Type { get; set; }
    }
}
