/*
 * Holds a fixed table of 16 address book entries in one array, with one indexed property per slot
 * so that each slot can also be read or written by name. The constructor fills every slot with a
 * new, empty entry, so no slot starts out null. SetAddressBookEntries loads the table from a list
 * in a single call: the first 16 list items fill slots 0 to 15 in order, and any slot the list
 * does not reach is reset to a fresh empty entry. The array and the sixteen properties share the
 * same storage, so a write through either one is seen through the other.
 */
using System.Collections.Generic;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class AddressBook: ICustomType
    {
        /// <summary>
        /// Sets the array length and the constructor's loop bound, and matches the sixteen indexed
        /// properties; changing it alone would leave the properties and SetAddressBookEntries still
        /// at 16.
        /// </summary>
        private const uint MaximumAddressBookEntries = 16;
        /// <summary>
        /// The setter is public, so this array can be replaced. The indexed properties and
        /// SetAddressBookEntries index up to 15, so a replacement array must have at least 16
        /// elements or they throw.
        /// </summary>
        public AddressBookEntry[] AddressBookEntries { get; set; } = new AddressBookEntry[MaximumAddressBookEntries];

        #region Properties
        /// <summary>
        /// Each slot property reads or writes one array element directly, with no copy, so a caller
        /// that changes a returned entry changes the table.
        /// </summary>
        public AddressBookEntry AddressBookEntry0
        {
            get { return AddressBookEntries[0]; }
            set { AddressBookEntries[0] = value; }
        }

        public AddressBookEntry AddressBookEntry1
        {
            get { return AddressBookEntries[1]; }
            set { AddressBookEntries[1] = value; }
        }
        
        public AddressBookEntry AddressBookEntry2
        {
            get { return AddressBookEntries[2]; }
            set { AddressBookEntries[2] = value; }
        }

        public AddressBookEntry AddressBookEntry3
        {
            get { return AddressBookEntries[3]; }
            set { AddressBookEntries[3] = value; }
        }
        
        public AddressBookEntry AddressBookEntry4
        {
            get { return AddressBookEntries[4]; }
            set { AddressBookEntries[4] = value; }
        }
        
        public AddressBookEntry AddressBookEntry5
        {
            get { return AddressBookEntries[5]; }
            set { AddressBookEntries[5] = value; }
        }
        
        public AddressBookEntry AddressBookEntry6
        {
            get { return AddressBookEntries[6]; }
            set { AddressBookEntries[6] = value; }
        }
        
        public AddressBookEntry AddressBookEntry7
        {
            get { return AddressBookEntries[7]; }
            set { AddressBookEntries[7] = value; }
        }
        
        public AddressBookEntry AddressBookEntry8
        {
            get { return AddressBookEntries[8]; }
            set { AddressBookEntries[8] = value; }
        }
        
        public AddressBookEntry AddressBookEntry9
        {
            get { return AddressBookEntries[9]; }
            set { AddressBookEntries[9] = value; }
        }
        
        public AddressBookEntry AddressBookEntry10
        {
            get { return AddressBookEntries[10]; }
            set { AddressBookEntries[10] = value; }
        }
        
        public AddressBookEntry AddressBookEntry11
        {
            get { return AddressBookEntries[11]; }
            set { AddressBookEntries[11] = value; }
        }
        
        public AddressBookEntry AddressBookEntry12
        {
            get { return AddressBookEntries[12]; }
            set { AddressBookEntries[12] = value; }
        }
        
        public AddressBookEntry AddressBookEntry13
        {
            get { return AddressBookEntries[13]; }
            set { AddressBookEntries[13] = value; }
        }
        
        public AddressBookEntry AddressBookEntry14
        {
            get { return AddressBookEntries[14]; }
            set { AddressBookEntries[14] = value; }
        }
        
        public AddressBookEntry AddressBookEntry15
        {
            get { return AddressBookEntries[15]; }
            set { AddressBookEntries[15] = value; }
        }
        #endregion

        /// <summary>
        /// Fills each slot with its own new entry instead of leaving the default nulls, so that
        /// reading any slot property right after construction gives an object and not null.
        /// </summary>
        public AddressBook()
        {
            for (int i = 0; i < MaximumAddressBookEntries; i++)
            {
                AddressBookEntries[i] = new AddressBookEntry();
            }
        }
        /// <summary>
        /// Example: with a list of 3 entries, slots 0 to 2 take those same objects and slots 3 to
        /// 15 get new empty entries. List items past index 15 are ignored. An empty list resets all
        /// 16 slots. A null list throws on the first Count access.
        /// </summary>
        public void SetAddressBookEntries(List<AddressBookEntry> entries)
        {
            this.AddressBookEntry0 = entries.Count > 0 ? entries[0] : new AddressBookEntry();
            this.AddressBookEntry1 = entries.Count > 1 ? entries[1] : new AddressBookEntry();
            this.AddressBookEntry2 = entries.Count > 2 ? entries[2] : new AddressBookEntry();
            this.AddressBookEntry3 = entries.Count > 3 ? entries[3] : new AddressBookEntry();
            this.AddressBookEntry4 = entries.Count > 4 ? entries[4] : new AddressBookEntry();
            this.AddressBookEntry5 = entries.Count > 5 ? entries[5] : new AddressBookEntry();
            this.AddressBookEntry6 = entries.Count > 6 ? entries[6] : new AddressBookEntry();
            this.AddressBookEntry7 = entries.Count > 7 ? entries[7] : new AddressBookEntry();
            this.AddressBookEntry8 = entries.Count > 8 ? entries[8] : new AddressBookEntry();
            this.AddressBookEntry9 = entries.Count > 9 ? entries[9] : new AddressBookEntry();
            this.AddressBookEntry10 = entries.Count > 10 ? entries[10] : new AddressBookEntry();
            this.AddressBookEntry11 = entries.Count > 11 ? entries[11] : new AddressBookEntry();
            this.AddressBookEntry12 = entries.Count > 12 ? entries[12] : new AddressBookEntry();
            this.AddressBookEntry13 = entries.Count > 13 ? entries[13] : new AddressBookEntry();
            this.AddressBookEntry14 = entries.Count > 14 ? entries[14] : new AddressBookEntry();
            this.AddressBookEntry15 = entries.Count > 15 ? entries[15] : new AddressBookEntry();
        }
    }
}
