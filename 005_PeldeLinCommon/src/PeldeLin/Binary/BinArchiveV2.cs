/*
 * Reads and writes an archive record as a fixed sequence of fields: a version byte, a start date
 * and an end date, a unit count, that many monitoring units, then an archive date. FromBin builds
 * fresh field objects in that order, and ToBin writes them back in the same order. GetSize adds up
 * the sizes of the parts, including each unit in the list.
 */
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;

namespace PeldeLin.Binary
{
    public class BinArchiveV2 : IBinReadableWritable
    {
        public BinByte Version { get; set; }
        public BinDateTime StartDate { get; set; }
        public BinDateTime EndDate { get; set; }
        public BinByte NbUnits { get; set; }
        public List<BinMonitoringUnitV2> MonitoringUnits { get; set; }
        public BinDateTime ArchiveDate { get; set; }

        public BinArchiveV2()
        { }
        /// <summary>
        /// NbUnits and MonitoringUnits stay unset here. They must be assigned before ToBin or
        /// GetSize is called, since both use them.
        /// </summary>
        public BinArchiveV2(byte version, DateTime startDate, DateTime endDate, DateTime archiveDate)
        {
            Version = new BinByte(version);
            StartDate = new BinDateTime(startDate);
            EndDate = new BinDateTime(endDate);
            ArchiveDate = new BinDateTime(archiveDate);
        }


        public void FromBin(byte[] data, ref int offset)
        {
            Version = new BinByte();
            Version.FromBin(data, ref offset);
            
            StartDate = new BinDateTime();
            StartDate.FromBin(data, ref offset);
            
            EndDate = new BinDateTime();
            EndDate.FromBin(data, ref offset);

            NbUnits = new BinByte();
            NbUnits.FromBin(data, ref offset);

            MonitoringUnits = new List<BinMonitoringUnitV2>();
            // The count byte read just before decides how many units are parsed. With 3, three
            // units are read back to back before ArchiveDate.
            for (int i = 0; i < NbUnits.Value; i++)
            {
                BinMonitoringUnitV2 m = new BinMonitoringUnitV2();
                m.FromBin(data, ref offset);
                MonitoringUnits.Add(m);
            }

            ArchiveDate = new BinDateTime();
            ArchiveDate.FromBin(data, ref offset);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            Version.ToBin(data, ref offset);
            StartDate.ToBin(data, ref offset);
            EndDate.ToBin(data, ref offset);

            // NbUnits is written as stored, not taken from MonitoringUnits.Count. The caller must
            // keep the two equal, or FromBin will read back a different number of units.
            NbUnits.ToBin(data, ref offset);
            foreach (BinMonitoringUnitV2 m in MonitoringUnits)
            {
                m.ToBin(data, ref offset);
            }
 
            ArchiveDate.ToBin(data, ref offset);
        }

        public int GetSize()
        {
            int nbMU = 0;
            // Each unit reports its own size, so units whose encoded length differs are still
            // summed correctly.
            foreach (BinMonitoringUnitV2 m in MonitoringUnits)
            {
                nbMU += m.GetSize();
            }
            return Version.GetSize() + StartDate.GetSize() + EndDate.GetSize() + NbUnits.GetSize() + nbMU + ArchiveDate.GetSize();
        }
    }

}
