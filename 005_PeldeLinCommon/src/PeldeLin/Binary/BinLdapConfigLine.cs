/*
 * Reads and writes one LDAP group mapping line as group id, prefix byte and group name, in that
 * order. FromBin and ToBin call each part in turn rather than going through AbstractBin
 * registration.
 */
using PeldeLin.Common.Enums;

namespace PeldeLin.Binary
{
    public class BinLdapConfigLine
    {
        public BinString255 LdapGroupId { get; set; }
        public BinEnumByte<EnumLdapGroupPrefix> GroupPrefix { get; set; }
        public BinString255 GroupName { get; set; }

        /// <summary>
        /// Parses at construction and moves the caller's offset past the three parts, so several
        /// lines can be read back to back from one buffer.
        /// </summary>
        public BinLdapConfigLine(byte[] data, ref int offset)
        {
            LdapGroupId = new BinString255();
            GroupPrefix = new BinEnumByte<EnumLdapGroupPrefix>();
            GroupName = new BinString255();

            FromBin(data, ref offset);
        }

        public BinLdapConfigLine(string groupId, EnumLdapGroupPrefix prefix, string groupName)
        {
            LdapGroupId = new BinString255(groupId);
            GroupPrefix = new BinEnumByte<EnumLdapGroupPrefix>(prefix);
            GroupName = new BinString255(groupName);
        }

        public void FromBin(byte[] data, ref int offset)
        {
            LdapGroupId.FromBin(data, ref offset);
            GroupPrefix.FromBin(data, ref offset);
            GroupName.FromBin(data, ref offset);
        }

        /// <summary>
        /// Uses the same order as FromBin, so a written line reads back the same.
        /// </summary>
        public void ToBin(byte[] data, ref int offset)
        {
            LdapGroupId.ToBin(data, ref offset);
            GroupPrefix.ToBin(data, ref offset);
            GroupName.ToBin(data, ref offset);
        }

        public int GetSize()
        {
            return 0;
        }
    }
}
