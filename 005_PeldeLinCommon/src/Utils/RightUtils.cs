/*
 * Stores user rights as bits in a byte array and builds the list of rights arranged as a tree.
 * HasRight reads right value n from bit n%8 of byte n/8. RigthsToString01 lays out the same bits
 * so that character n of its string is that bit. GetRightsTree creates RightLevel entries from one
 * running index counter. Each entry takes its parent's key array, writes its own index into the
 * slot for its level, and formats the result into a nine-digit Key, and the finished list is
 * sorted by Key. HasOneOfBatches is a separate overlap test between two id lists.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Common.Utils
{
    public static class RightUtils
    {
        /// <summary>
        /// Highest right value HasRight will look up. Anything above it returns false before the
        /// array is indexed. Value 160 reads byte 20, so an array checked against every allowed
        /// value needs at least 21 bytes.
        /// </summary>
        private const int MAX_RIGHT_VALUE = 160;

        /// <summary>
        /// Bits come out least significant first within each byte, so the byte 0x05 gives
        /// "10100000". Character n of the result is the same bit that HasRight reads for right
        /// value n. An empty array returns an empty string, and a null array throws when its Length
        /// is read.
        /// </summary>
        public static string RigthsToString01(byte[] bytes)
        {
            var bits = new char[bytes.Length * 8];
            for (var i = 0; i < bytes.Length; i++)
            {
                byte currentByte = bytes[i];
                for (var j = 0; j < 8; j++)
                {
                    // Math.Pow returns a double, but for j from 0 to 7 it is exact and fits in a
                    // byte (1 to 128).
                    var bitMask = (byte)Math.Pow(2, j);
                    bits[(i * 8) + j] = (bitMask & currentByte) != 0 ? '1' : '0';
                }
            }
            return new string(bits);
        }

        /// <summary>
        /// Returns true as soon as any id of the first sequence appears in the second, and false
        /// when the first sequence is empty. Contains on a plain IEnumerable enumerates the second
        /// sequence for each id, so the cost grows with the product of both sizes.
        /// </summary>
        public static bool HasOneOfBatches(IEnumerable<int> batchIdsToSearch, IEnumerable<int> batchIds)
        {
            foreach (var batchId in batchIdsToSearch)
            {
                if (batchIds.Contains(batchId))
                    return true;
            }
            return false;
        }

        public static bool HasRight(EnumRights enumRights, byte[] rights)
        {
            var rightsValue = (byte)enumRights;
            if (rightsValue > MAX_RIGHT_VALUE)
                return false;
            // Worked example: right value 19 gives byte index 2 and mask 2^3 = 8. The right is
            // granted when bit 3 of rights[2] is set. The array must reach that index, or indexing
            // throws.
            var index = (byte)(rightsValue/8);
            var bitMask = (byte)Math.Pow(2, rightsValue % 8);
            return (rights[index] & bitMask) != 0;
        }

        /// <summary>
        /// Flattens the tree into a list. Level-1 entries start with a null parent key, and each
        /// level-2 or level-3 entry gets the key array of the entry it hangs under.
        /// currentRightIndexNum is a single counter for the whole tree, so every entry gets a
        /// distinct index at any depth and the order of these statements fixes every Key. Inserting
        /// a right in the middle shifts the index, and so the Key, of every entry after it.
        /// </summary>
        public static List<RightLevel> GetRightsTree(List<EnumApplicationModule> activeModules)
        {
            List <RightLevel> rights = new List<RightLevel>();

            byte currentRightIndexNum = 0;

            RightLevel l;
            // Login takes index 0 with a fresh array, which gives the key 000000000.
            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Login, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Monitoring_menu, null);
            rights.Add(l);
            // GetKeys returns the menu's own array, not a copy, so each child below writes its
            // index into slot 1 of that same array. Worked example: Monitoring_menu has index 1
            // and key 001000000. Monitoring_inhibition then sets slot 1 to 2 and gets 001002000,
            // and Monitoring_ack gets 001003000.
            byte[] monitoringKeys = l.GetKeys();
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Monitoring_inhibition, monitoringKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Monitoring_ack, monitoringKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Monitoring_snooze, monitoringKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Monitoring_readConfig, monitoringKeys);
            rights.Add(l);

            // A null parent starts a new array, so System_menu gets index 6 in slot 0 and key
            // 006000000, and its child gets 006007000.
            l = new RightLevel(1, currentRightIndexNum++, EnumRights.System_menu, null);
            rights.Add(l);
            byte[] systemKeys = l.GetKeys();
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.System_alarmValidation, systemKeys);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Analysis_menu, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Commands_menu, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Profile_updateAlerts, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Profile_contactSupport, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Mail_menu, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.AuditTrail_menu, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Maintenance_menu, null);
            rights.Add(l);
            byte[] maintenanceKeys = l.GetKeys();
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Maintenance_Export_CreateUpdate, maintenanceKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Maintenance_Export_Delete, maintenanceKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Maintenance_Export_ManageMy, maintenanceKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Maintenance_MaintenanceMgmt, maintenanceKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Maintenance_InterventionReport, maintenanceKeys);
            rights.Add(l);


            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Metrology_menu, null);
            rights.Add(l);
            byte[] metrologyKeys = l.GetKeys();
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Metrology_CreateUpdate, metrologyKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Metrology_Manage_Preferences, metrologyKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Metrology_Manage_Resources, metrologyKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Metrology_Check_Calibration, metrologyKeys);
            rights.Add(l);
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Metrology_Sign_Calibration, metrologyKeys);
            rights.Add(l);


            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Document_Read, null);
            rights.Add(l);
            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Document_Delete, null);
            rights.Add(l);


            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Fdck_menu, null);
            rights.Add(l);

            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Config_Fdck_App, null);
            rights.Add(l);

            // Config_menu takes index 30, so every key in the configuration branch starts with
            // 030.
            l = new RightLevel(1, currentRightIndexNum++, EnumRights.Config_menu, null);
            rights.Add(l);
            byte[] configKeys;
            configKeys = l.GetKeys();
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_User_Read, configKeys);
            rights.Add(l);
            byte[] entries2users;
            // Config_User_Read was given configKeys, so entries2users is that same array, and its
            // level-3 children write slot 2 of it. Config_User_CreateUpdate, with index 32, gets
            // key 030031032.
            entries2users = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_User_CreateUpdate, entries2users);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_User_Delete, entries2users);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_Profile_Read, configKeys);
            rights.Add(l);
            byte[] entries2profiles;
            entries2profiles = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Profile_CreateUpdate, entries2profiles);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Profile_Delete, entries2profiles);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_Area_Read, configKeys);
            rights.Add(l);
            byte[] entries2areas;
            entries2areas = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Area_CreateUpdate, entries2areas);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Area_Delete, entries2areas);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_LoginSecurity_Manage, configKeys);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_MonitoredUnit_Read, configKeys);
            rights.Add(l);
            byte[] entries2mus;
            entries2mus = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_MonitoredUnit_CreateUpdate, entries2mus);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_MonitoredUnit_Delete, entries2mus);
            rights.Add(l);
            // Level 2 writes slot 1, so this entry takes its own second-position index and sits
            // beside MonitoredUnit_Read rather than under it. entries2mus is the same array as
            // configKeys at this point.
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_MonitoredUnit_Validate, entries2mus);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_Model_Read, configKeys);
            rights.Add(l);
            byte[] entries2models;
            entries2models = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Model_CreateUpdate, entries2models);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Model_Delete, entries2models);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Model_ManageMy, entries2models);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_Batch_Read, configKeys);
            rights.Add(l);
            byte[] entries2batches;
            entries2batches = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Batch_CreateUpdate, entries2batches);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Batch_Delete, entries2batches);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_EquipmentOfMonitoredUnit_Read, configKeys);
            rights.Add(l);
            byte[] entries2commons;
            entries2commons = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_EquipmentOfMonitoredUnit_CreateUpdate, entries2commons);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_EquipmentOfMonitoredUnit_Delete, entries2commons);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_EquipmentCommon_Read, configKeys);
            rights.Add(l);
            byte[] entries2equipments;
            entries2equipments = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_EquipmentCommon_CreateUpdate, entries2equipments);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_EquipmentCommon_Delete, entries2equipments);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_AckReason_Manage, configKeys);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_UserGroup_Read, configKeys);
            rights.Add(l);
            byte[] entries2usergroups;
            entries2usergroups = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_UserGroup_CreateUpdate, entries2usergroups);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_UserGroup_Delete, entries2usergroups);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_UserGroup_ManageMy, entries2usergroups);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_Cascade_Read, configKeys);
            rights.Add(l);
            byte[] entries2cascades;
            entries2cascades = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Cascade_CreateUpdate, entries2cascades);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Cascade_Delete, entries2cascades);
            rights.Add(l);
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_Cascade_ManageMy, entries2cascades);
            rights.Add(l);

            // ChoixBatch
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_AlertChoice_Read, configKeys);
            rights.Add(l);
            byte[] entries2ChoixBatch;
            entries2ChoixBatch = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_AlertChoice_Manage, entries2ChoixBatch);
            rights.Add(l);

            // Préférences
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_CustomerPreferences_Read, configKeys);
            rights.Add(l);
            byte[] entries2Pref;
            entries2Pref = l.GetKeys();
            l = new RightLevel(3, currentRightIndexNum++, EnumRights.Config_CustomerPreferences_Update, entries2Pref);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_UpdateUserAlerts, configKeys);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_ManageSupervisor, configKeys);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_ManageContract, configKeys);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_Fdck_Read, configKeys);
            rights.Add(l);

            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Config_Fdck_Manage, configKeys);
            rights.Add(l);

            // advancedActions
            l = new RightLevel(2, currentRightIndexNum++, EnumRights.Maintenance_Advcanced_Actions, configKeys);
            rights.Add(l);

            // Every level is zero-padded to three digits, so string order matches numeric order.
            // Each parent sorts before its children, and a branch stays contiguous. Keys are
            // unique, so whether the sort is stable does not matter.
            rights.Sort((l1, l2) => { return l1.Key.CompareTo(l2.Key); });

            return rights;
        }

        /// <summary>
        /// One node of the rights tree. Id and Name come from the right, Level is its depth from 1
        /// to 3, and Key encodes the index path from the top level down as three three-digit parts.
        /// </summary>
        public class RightLevel : IdAndName
        {
            /// <summary>
            /// Depth of the tree and length of every keys array. Key always has three parts, and
            /// slots that no entry on the path has written hold 0.
            /// </summary>
            private const byte NB_LEVEL = 3;

            private const string TEMPLATE_KEY = "{0}{1}{2}";
            
            private string key;
            public string Key
            {
                get { return key; }
            }

            /// <summary>
            /// Returns the stored array itself. Writes by a caller, or by a child constructor that
            /// receives it, change this entry's array, but Key stays as it was because it was
            /// already formatted.
            /// </summary>
            public byte[] GetKeys()
            {
                return this.keys;
            }

            /// <summary>
            /// Has a public setter, but changing it after construction does not recompute Key or
            /// move the index to a different slot.
            /// </summary>
            public byte Level { get; set; }

            /// <summary>
            /// Used only when no parent key is passed; otherwise the constructor replaces it with
            /// the parent's array.
            /// </summary>
            private byte[] keys = new byte[NB_LEVEL];

            /// <summary>
            /// level must be 1 to 3. Level 0 writes slot -1 and level 4 writes slot 3, and both
            /// throw IndexOutOfRangeException. The parent's array is adopted before this entry's
            /// index is stored, so the indices of the entries above carry into this Key.
            /// </summary>
            public RightLevel(byte level, byte index, EnumRights right, byte[] parentKey)
            {
                this.Id = (byte) right;
                this.Name = I18n.GetEnum(right);
                this.Level = level;
                if(parentKey != null)
                {
                    // Assigns the reference, so this entry and its parent share one array, and the
                    // write on the next line also lands in the parent's array.
                    this.keys = parentKey;
                }
                keys[level - 1] = index;
                // Each slot is formatted with "000", so byte values 0 to 255 always give three
                // digits and Key is always nine characters.
                key = String.Format(TEMPLATE_KEY, keys[0].ToString("000"), keys[1].ToString("000"), keys[2].ToString("000"));
            }
        }
    }
}
