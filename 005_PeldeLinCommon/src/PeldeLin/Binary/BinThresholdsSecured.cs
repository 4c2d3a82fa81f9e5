/*
 * Builds and (de)serialises a file of measures from several measuring points aligned on common
 * dates. The layout is a version byte, a point count byte, that many point names, an Int16 row
 * count, then that many BinSecureMeasures rows. FromBin reads the counts to drive its loops, while
 * ToBin and GetSize walk the lists, so each count must match its list. The data constructor first
 * groups raw measures into rows with MakeAlignementTab, then turns each row into one decimal per
 * point, filling gaps with a fixed value.
 */
using PeldeLin.Common.Models;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Binary
{
    public class BinSecuredFile : IBinReadableWritable
    {
        /// <summary>
        /// One value taken during alignment: Index is the position of its point in the
        /// measuringPoints list, and Value is the string returned by that point's Read.
        /// </summary>
        public class AlignMeasure
        {
            public int Index { get; set; }
            public string Value { get; set; }

            public AlignMeasure()
            {
            }
        }

        /// <summary>
        /// One aligned row: the shared date chosen for it and the values of the points that fell
        /// inside its window.
        /// </summary>
        public class DateAndMeasures
        {
            public DateTime Date { get; set; }
            public List<AlignMeasure> Measures { get; set; }

            public DateAndMeasures()
            {
            }
        }

        public BinByte Version { get; set; }
        public BinByte NbMeasuringPoints { get; set; }
        public List<BinString255> MeasuringPointsName { get; set; }
        public BinInt16 NbMeasuresByDate { get; set; }
        public List<BinSecureMeasures> MeasuresByDate { get; set; }

        // Obligatoire pour le désérialiser
        public BinSecuredFile()
        {
        }


        /// <summary>
        /// nbMeasuringPoints must equal both measuringPointsName.Count and measuringPoints.Count,
        /// because FromBin reads that many names and that many decimals per row.
        /// </summary>
        public BinSecuredFile(byte version, byte nbMeasuringPoints, List<string> measuringPointsName, List<MeasuringPointWithMeasures> measuringPoints, int hourAlignement)
        {
            Version = new BinByte(version);
            NbMeasuringPoints = new BinByte(nbMeasuringPoints);
            MeasuringPointsName = new List<BinString255>();
            foreach (string name in measuringPointsName)
            {
                BinString255 bin = new BinString255(name);
                MeasuringPointsName.Add(bin);
            }

            List<DateAndMeasures> dateMeasures = MakeAlignementTab(measuringPoints, hourAlignement);

            MeasuresByDate = new List<BinSecureMeasures>();
            foreach (DateAndMeasures item in dateMeasures)
            {
                // Every row gets the count NbMeasuringPoints but holds one decimal per entry of
                // measuringPoints, in index order, whatever order the aligned values came in.
                BinSecureMeasures secureMeasure = new BinSecureMeasures(item.Date, NbMeasuringPoints.Value);
                secureMeasure.Measures = new List<BinDecimal>();
                for (int pointNb = 0; pointNb < measuringPoints.Count; pointNb++)
                {
                    bool found = false;
                    foreach (AlignMeasure alignMeasure in item.Measures)
                    {
                        if (alignMeasure.Index == pointNb)
                        {
                            decimal value = new decimal(Convert.ToDouble(alignMeasure.Value));
                            secureMeasure.Measures.Add(new BinDecimal(value));
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // A point with no value in this row still gets an entry, the fixed value
                        // 32767, so every row keeps the same length.
                        secureMeasure.Measures.Add(new BinDecimal(new decimal(32767)));
                    }
                }
                MeasuresByDate.Add(secureMeasure);
            }

            // The row count must fit an Int16 for the cast to keep its value.
            NbMeasuresByDate = new BinInt16((Int16)MeasuresByDate.Count);
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Version = new BinByte();
            Version.FromBin(data, ref offset);
            NbMeasuringPoints = new BinByte();
            NbMeasuringPoints.FromBin(data, ref offset);

            MeasuringPointsName = new List<BinString255>();
            for (int i = 0; i < NbMeasuringPoints.Value; i++)
            {
                var point = new BinString255();
                point.FromBin(data, ref offset);
                MeasuringPointsName.Add(point);
            }

            NbMeasuresByDate = new BinInt16();
            NbMeasuresByDate.FromBin(data, ref offset);

            MeasuresByDate = new List<BinSecureMeasures>();
            for (int i = 0; i < NbMeasuresByDate.Value; i++)
            {
                var measures = new BinSecureMeasures();
                measures.FromBin(data, ref offset);
                MeasuresByDate.Add(measures);
            }

        }

        public void ToBin(byte[] data, ref int offset)
        {
            Version.ToBin(data, ref offset);
            NbMeasuringPoints.ToBin(data, ref offset);

            foreach (var name in MeasuringPointsName)
            {
                name.ToBin(data, ref offset);
            }

            NbMeasuresByDate.ToBin(data, ref offset);

            foreach (var measures in MeasuresByDate)
            {
                measures.ToBin(data, ref offset);
            }
        }

        public int GetSize()
        {

            int nameArraySize = 0;

            foreach (var name in MeasuringPointsName)
            {
                nameArraySize += name.GetSize();
            }

            int measuresArraySize = 0;

            foreach (var measure in MeasuresByDate)
            {
                measuresArraySize += measure.GetSize();
            }

            return Version.GetSize() + NbMeasuringPoints.GetSize() + NbMeasuresByDate.GetSize() + nameArraySize + measuresArraySize;
        }

        /// <summary>
        /// Creates a calendar where all measuring points are aligned by a defined alignment_hours value
        /// </summary>
        public List<DateAndMeasures> MakeAlignementTab(List<MeasuringPointWithMeasures> measuringPoints, int hourAlignement)
        {
            List<DateAndMeasures> dateMeasures = new List<DateAndMeasures>();


            // nextDates[i] holds the next unaligned date of point i; the loop reads nextDates[0],
            // so at least one measuring point is needed.
            DateTime[] nextDates = new DateTime[measuringPoints.Count];

            // Convert.ToInt16 throws OverflowException when hourAlignement * 60 exceeds 32767
            // minutes.
            TimeSpan alignement = new TimeSpan(0, Convert.ToInt16(hourAlignement * 60), 0);

            for (int i = 0; i < measuringPoints.Count; i++)
            {
                measuringPoints[i].InitMeasureAndDate();
                nextDates[i] = measuringPoints[i].ReadDate();
            }

            // The loop ends only when every pending date is DateTime.MinValue, so ReadDate must
            // eventually return that for each point.
            while (true) // Début de la boucle
            {
                /* Calcul de la date la plus récente */
                DateTime latestDate = nextDates[0];

                for (int i = 1; i < nextDates.Length; i++)
                {
                    // The most recent pending date becomes the row date.
                    latestDate = new DateTime(Math.Max(latestDate.Ticks, nextDates[i].Ticks));
                }

                DateAndMeasures dm = new DateAndMeasures();
                dm.Date = latestDate;
                dm.Measures = new List<AlignMeasure>();

                /* Conditions d'arrêt */
                if (latestDate == DateTime.MinValue)
                {
                    // The empty row created above is discarded when stopping.
                    break;
                }

                /* Calcul des alignements de points proche de latestDate */
                for (int i = 0; i < nextDates.Length; i++)
                {
                    DateTime dtMstart = latestDate;
                    DateTime dtMEnd = dtMstart.Add(alignement);
                    DateTime dtMbegin = dtMstart.Subtract(alignement);

                    // Since latestDate is the maximum, only the lower bound filters in practice.
                    // For example, with a 1 h alignment and pending dates 10:00, 9:30 and 8:00,
                    // the window is 9:00 to 11:00. Points 0 and 1 are read into the 10:00 row and
                    // advance, while point 2 waits at 8:00 for a later row.
                    if (nextDates[i] >= dtMbegin && nextDates[i] <= dtMEnd)
                    {
                        AlignMeasure m = new AlignMeasure();
                        m.Index = i;
                        m.Value = measuringPoints[i].Read();
                        dm.Measures.Add(m);

                        // On prend la prochaine date
                        nextDates[i] = measuringPoints[i].ReadDate();
                    }
                }
                dateMeasures.Add(dm);
            }

            return dateMeasures;
        }
    }
}
